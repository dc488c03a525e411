/*
 * Registers every scene builder and the SoundManager resource under their names, and supplies the
 * shared helpers that the scene builders use. Make gives each object a RectTransform, an optional
 * parent and an optional inactive start. Label, Press, Animated and Dialog build on Make. Splash,
 * Login and Menu wire their scripts here; the other scenes live in the other part of this class.
 */
using System;
using System.Linq;
using Assets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code: each holds only the objects that its scripts' fields and
/// look-ups need, and buttons wired to the scripts' public handlers.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		// SoundManager is registered as a resource built by Runtime.Asset rather than as a scene.
		Runtime.AddResource("SoundManager", Runtime.Asset(SoundManager));
		Runtime.AddScene("Splash", Splash);
		Runtime.AddScene("Login", Login);
		Runtime.AddScene("Menu", Menu);
		Runtime.AddScene("GamePlay", GamePlay);
		Runtime.AddScene("Gacha", Gacha);
		Runtime.AddScene("Medaroid", Medaroid);
		Runtime.AddScene("Setting", Setting);
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		// Every object from Make has a RectTransform. Show prints any with a non-zero
		// anchoredPosition.x as a scrolled list.
		var go = new GameObject(name, typeof(RectTransform));
		// Passing false keeps the child's default local values instead of holding its world
		// position.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Press(string name, GameObject parent, UnityAction click)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}

	/// <summary>An inactive object whose animation sends endEvent when it has played.</summary>
	static T Animated<T>(string name, GameObject parent, float length, string endEvent = "OnAnimationEnd") where T : Component
	{
		// The object starts inactive. The animator holds the length in seconds and the name of the
		// message sent at the end.
		GameObject go = Make(name, parent, false);
		Animator animator = go.AddComponent<Animator>();
		animator.length = length;
		animator.endEvent = endEvent;
		return go.AddComponent<T>();
	}

	/// <summary>An inactive popup with its title, text and OK button.</summary>
	static T Dialog<T>(string name, GameObject parent = null) where T : Popup
	{
		GameObject go = Make(name, parent, false);
		T popup = go.AddComponent<T>();
		popup.textTitle = Label(name + "Title", go);
		popup.textContent = Label(name + "Text", go);
		// YNDialog gets no OK button; callers add its yes and no buttons themselves.
		if (!(popup is YNDialog)) Press(name + "OK", go, popup.Hide);
		return popup;
	}

	static GameObject SoundManager()
	{
		var go = new GameObject("SoundManager");
		var sound = go.AddComponent<global::SoundManager>();
		// Music loops; the SE source does not.
		sound.musicSource = Make("Music", go).AddComponent<AudioSource>();
		sound.musicSource.loop = true;
		sound.seSource = Make("SE", go).AddComponent<AudioSource>();
		// There is one clip per SFX value, named after it and 0.5 s long. The BGM clips below get
		// a name but no length.
		sound.sounds = Enum.GetValues<SFX>().Select(s => new SFXList { name = s, sound = new AudioClip { name = s.ToString(), length = 0.5f } }).ToArray();
		sound.bgms = Enum.GetValues<BGM>().Select(b => new BGMList { name = b, music = new AudioClip { name = b.ToString() } }).ToArray();
		return go;
	}

	static void Splash()
	{
		// The splash screen's whiteout is a 0.5 s animation that starts inactive.
		Make("SplashScreen").AddComponent<SplashScreen>().whiteout = Animated<AnimationController>("Whiteout", null, 0.5f);
		Make("PNController").AddComponent<PNController>();
		Make("TapjoyController").AddComponent<TapjoyController>();
		Make("GameBalancerController").AddComponent<GameBalancerController>();
		Make("AdtechStudio").AddComponent<AdtechStudio>();
	}

	static void Login()
	{
		LobiSignup signup = Make("LobiSignup").AddComponent<LobiSignup>();
		signup.nameInput = Make("NameInput").AddComponent<InputField>();
		// One Text is both the signup's username and the input field's textComponent. The type
		// command sets InputField.text, and this label is the text component the field is given.
		signup.username = signup.nameInput.textComponent = Label("NameText", signup.nameInput.gameObject);
		signup.login = Press("Login", null, signup.Signup);
		signup.loading = Label("Loading", null, "Loading...").gameObject;
		// The loading label is hidden until signup shows it.
		signup.loading.SetActive(false);
		signup.networkPopup = Dialog<Popup>("NetworkPopup");
		// Unlike Dialog popups, ErrorPopup is made with Make's defaults, so it starts active.
		ErrorPopup error = signup.errorPopup = Make("ErrorPopup").AddComponent<ErrorPopup>();
		error.textContent = Label("ErrorText", error.gameObject);
		Press("ErrorOK", error.gameObject, error.Hide);
		signup.sceneAnimationController = Animated<AnimationController>("SceneExit", null, 0.5f);
	}

	static void Menu()
	{
		Make("MenuView").AddComponent<MenuView>();
		MainMenuController menu = Make("MainMenuController").AddComponent<MainMenuController>();
		menu.currentMoney = Label("Money", menu.gameObject);
		menu.purplePopup = Dialog<Popup>("PurplePopup");
		// The scene names come from Strings constants, which must match the names registered in
		// Register.
		Press("Game", null, () => menu.OpenScene(Strings.SCEN_GAMEPLAY));
		Press("Gacha", null, () => menu.OpenScene(Strings.SCEN_GACHA));
		Press("Collection", null, () => menu.OpenScene(Strings.SCEN_MEDAROID));
		Press("Settings", null, () => menu.OpenScene(Strings.SCEN_SETTING));
		Press("Community", null, menu.OpenCommunity);
		// TapjoyController.instance is read only when Shop is clicked.
		Button shop = Press("Shop", null, () => TapjoyController.instance.ShowTapjoyOffers());
		// The Shop button is the trial menu's only trial object; TrialState says trial objects are
		// hidden at Normal.
		Make("TrialMenu").AddComponent<TrialMenu>().trialObjects = new[] { shop.gameObject };
	}
}
