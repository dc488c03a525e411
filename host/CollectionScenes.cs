/*
 * Builds the gacha, collection and settings scenes in code, giving each script generated objects
 * for its fields and buttons or toggles wired to its public handlers. Art supplies named one-pixel
 * sprites. Stars builds a five-star row. Choice builds an inactive popup with a yes button and an
 * optional no button. Prefabs such as the gacha result and the collection row are passed to
 * Runtime.Asset as factories. Make, Label and Press come from the other part of Scenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>Blank placeholder art, named for what it shows.</summary>
	static Sprite Art(string name)
	{
		// The sprite covers the whole 1x1 texture with its pivot at the centre; only its name
		// tells one picture from another.
		Sprite sprite = Sprite.Create(new Texture2D(1, 1, TextureFormat.RGB24, false), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		// Show prints this name for images and pieces, so it stands for the picture on screen.
		sprite.name = name;
		return sprite;
	}

	static StarsController Stars(string name, GameObject parent)
	{
		StarsController stars = Make(name, parent).AddComponent<StarsController>();
		stars.spriteOn = Art("StarOn");
		stars.spriteOff = Art("StarOff");
		// Show skips objects named Star and counts the stars whose sprite is this controller's own
		// spriteOn instance. Each Stars call makes a new pair of sprites, so only stars set from
		// this controller's spriteOn are counted as lit.
		stars.stars = Enumerable.Range(0, 5).Select(i => Make("Star", stars.gameObject).AddComponent<Image>()).ToArray();
		return stars;
	}

	/// <summary>An inactive popup with its text, a yes and, when given, a no.</summary>
	static GameObject Choice(string name, string text, UnityAction yes, UnityAction no)
	{
		// The popup starts inactive, so it stays hidden until its script shows it.
		GameObject popup = Make(name, null, false);
		Label(name + "Text", popup, text);
		// Buttons are named after the popup, e.g. "GachaPopupYes", so a tap can find the button of
		// one popup by name.
		Press(name + "Yes", popup, yes);
		// A null no gives a one-button popup, as TrialPopup uses.
		if (no != null) Press(name + "No", popup, no);
		return popup;
	}

	static void Gacha()
	{
		GachaMenuController menu = Make("GachaMenuController").AddComponent<GachaMenuController>();
		// The menu's gachaMenu field is the controller's own object.
		menu.gachaMenu = menu.gameObject;
		menu.currentMoney = Label("GachaMoney", menu.gameObject);
		menu.paidMoney = Label("Price", menu.gameObject);
		// Draw and GachaBack sit at the root rather than under the menu object.
		menu.buttonActive = Press("Draw", null, menu.StartGacha);
		menu.buttonBack = Press("GachaBack", null, menu.BackToMainMenu);
		menu.popupGacha = Choice("GachaPopup", "Draw?", menu.ActiveGacha, menu.DismissGachaPopup);
		menu.popupGachaFail = Choice("ShopPopup", "Not enough coins: get more on the offer wall?", menu.OpenTapjoy, menu.DismissShopPopup);
		menu.popupTrial = Choice("TrialPopup", "Not enough coins.", menu.DisMissTrialPopup, null);
		menu.pinkPopup = Dialog<Popup>("PinkPopup");
		// The draw animation prefab is only a label showing "...".
		menu.prefGachaActive = Runtime.Asset(() => Label("GachaAnimation", null, "...").gameObject);
		// The result prefab holds name and detail labels, a picture, background and mark images,
		// the new/owned backgrounds, the NEW/GET marks, three star rows and a DrawAgain button
		// wired to ReloadLevel.
		menu.prefGachaNew = Runtime.Asset(() =>
		{
			GameObject go = Make("GachaResult");
			GachaController gacha = go.AddComponent<GachaController>();
			gacha.txtName = Label("GachaName", go);
			gacha.txtDetail = Label("GachaDetail", go);
			gacha.imgMedaroid = Make("GachaPicture", go).AddComponent<Image>();
			gacha.bgGacha = Make("GachaBackground", go);
			// bgGacha and textGacha hold GameObjects, so each Image is added separately.
			gacha.bgGacha.AddComponent<Image>();
			gacha.textGacha = Make("GachaMark", go);
			gacha.textGacha.AddComponent<Image>();
			gacha.gachaNew = Art("NewBackground");
			gacha.gachaOld = Art("OwnedBackground");
			gacha.newText = Art("NEW");
			gacha.getText = Art("GET");
			gacha.sizeStars = Stars("SizeStars", go);
			gacha.weightStars = Stars("WeightStars", go);
			gacha.speedStars = Stars("SpeedStars", go);
			Press("DrawAgain", go, gacha.ReloadLevel);
			return go;
		});
	}

	static MedaroidScrollItem Item(string name, GameObject row, GameObject popupGetNew)
	{
		GameObject go = Make(name, row);
		MedaroidScrollItem item = go.AddComponent<MedaroidScrollItem>();
		item.bgItemMedaroid = go.AddComponent<Image>();
		// The chained assignment makes the shown sprite and bgDefault the same instance, so a
		// reference check against bgDefault holds until the cell is changed.
		item.bgItemMedaroid.sprite = item.bgDefault = Art("Default");
		item.bgSelected = Art("Selected");
		item.locked = Art("Locked");
		item.popupGetNew = popupGetNew;
		item.imageItemMedaroid = Make("Picture", go).AddComponent<Image>();
		// Because the Image shares its object with a Button, Show prints the cell as a button
		// rather than an image. Repeated cells are numbered in order: the second row's left cell
		// prints as "button Left#2".
		go.AddComponent<Button>().onClick.AddListener(item.OnClickMedaroidItem);
		return item;
	}

	static void Medaroid()
	{
		// An object named Canvas exists only so that a look-up by that name finds one.
		Make("Canvas");
		// Every cell is given this one PopupGetNew prefab, and its MedaroidButton receives the yes
		// and no presses.
		GameObject popupGetNew = Runtime.Asset(() =>
		{
			GameObject go = Make("PopupGetNew");
			MedaroidButton buttons = go.AddComponent<MedaroidButton>();
			Label("GetNewText", go, "Locked: get it from the gacha?");
			Press("GetNewYes", go, buttons.YesGetNew);
			Press("GetNewNo", go, buttons.NoGetNew);
			return go;
		});
		MedaroidGroup group = Make("MedaroidGroup").AddComponent<MedaroidGroup>();
		// Each row prefab holds two cells, left and right, both of which share popupGetNew.
		group.medaroidGroup = Runtime.Asset(() =>
		{
			GameObject go = Make("Row");
			MedaroidGroupController row = go.AddComponent<MedaroidGroupController>();
			row.left = Item("Left", go, popupGetNew);
			row.right = Item("Right", go, popupGetNew);
			return go;
		});
		// MedaroidButton is given the same container below, so both scripts work on one transform.
		group.container = Make("Container").transform;
		group.selectedMedaroid = Make("SelectedPicture").AddComponent<Image>();
		group.txtName = Label("SelectedName", null);
		group.txtDetail = Label("SelectedDetail", null);
		group.size = Stars("SizeStars", null);
		group.weight = Stars("WeightStars", null);
		group.speed = Stars("SpeedStars", null);

		MedaroidButton buttons = Make("MedaroidButton").AddComponent<MedaroidButton>();
		buttons.container = group.container;
		// SetPopup starts inactive. Its message label becomes the group's textNameMedaroid, so the
		// group writes the text and the buttons show the popup.
		buttons.popupSetMedaroid = Make("SetPopup", null, false);
		group.textNameMedaroid = Label("SetMessage", buttons.popupSetMedaroid);
		Press("SetOK", buttons.popupSetMedaroid, buttons.OKSetMedaroid);
		Press("SetPiece", null, buttons.SetMedaroid);
		Press("ScrollLeft", null, buttons.LeftMedaroid);
		Press("ScrollRight", null, buttons.RightMedaroid);
		Press("CollectionBack", null, buttons.BackMenu2);
		// MedaroidMenuController is added last and gets no fields.
		Make("MedaroidMenuController").AddComponent<MedaroidMenuController>();
	}

	static Toggle Switch(string name, UnityAction<bool> changed)
	{
		Toggle toggle = Make(name).AddComponent<Toggle>();
		// The listener receives the new isOn value whenever the toggle changes, including when the
		// toggle command flips it.
		toggle.onValueChanged.AddListener(changed);
		return toggle;
	}

	static void Setting()
	{
		SettingView view = Make("SettingView").AddComponent<SettingView>();
		view.toggleNotification = Switch("Notification", view.onValueChangedNotification);
		view.toggleVideoRecorder = Switch("VideoRecorder", view.onValueChangedVideoRecorder);
		view.toggleBGM = Switch("BGM", view.onValueChangedBGM);
		view.toggleSE = Switch("SE", view.onValueChangedSE);
		Press("SettingBack", null, view.BackMenu);
	}
}
