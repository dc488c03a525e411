/*
 * Registers the player's chosen name with the Lobi service and moves to the Menu scene once the
 * name is confirmed unused. Signup validates the text and starts sign-up, and each service reply
 * arrives in a named callback on this object, which makes the next request. SignupCallback fetches
 * the score ranking, and GetRankCallback rejects a name already listed there or posts a zero
 * score. SendRankingCallback then fetches the player's own entry, and GetSelfRankingCallback
 * stores the user id and plays the exit animation, whose end loads the menu. On sign-up failure, a
 * non-zero ranking status or a taken name, the stored name is cleared and the error popup is
 * shown.
 */
using Kayac.Lobi.SDK;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Assets;

public class LobiSignup : MonoBehaviour
{
	private GoogleAnalyticsV3 googleAnalytics;

	/// <summary>
	/// A name containing any of these characters is rejected before anything is sent.
	/// </summary>
	private static readonly char[] SpecialChars = "~!@#$%^&*()_+=-{}|[]\\\"?><,./".ToCharArray();

	public Animator game;

	public Text username;

	public Button login;

	public InputField nameInput;

	public GameObject loading;

	private GameObject currentPopup;

	public Popup networkPopup;

	public ErrorPopup errorPopup;

	public AnimationController sceneAnimationController;

	private void Start()
	{
		// With no network the rest of Start is skipped, so analytics, music and the popup close
		// action are not set up; closing the maintenance popup quits the app.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			this.networkPopup.Show("メンテナンス", "ネットワークの問題が発生しています。確認してください", delegate
			{
				Application.Quit();
			});
		}
		else
		{
			this.googleAnalytics = GoogleAnalyticsV3.getInstance();
			if (!Attributes.isMenuMusic)
			{
				SoundManager.instance.PlayMusic(BGM.BGM_MENU);
				Attributes.isMenuMusic = true;
			}
			this.sceneAnimationController.gameObject.SetActive(false);
			this.errorPopup.Hide();
			// Closing an error popup makes the login button and the name field interactable.
			this.errorPopup.SetOnCloseAction(delegate
			{
				this.login.interactable = true;
				this.nameInput.interactable = true;
			});
			// Reaching the menu waits for the exit animation, which ExitScene starts.
			this.sceneAnimationController.evtAnimationEnd += delegate
			{
				this.OpenMenuScene();
			};
		}
	}

	public void Signup()
	{
		SoundManager.instance.PlaySFX(SFX.TAP);
		// Checks run in order, empty text first and forbidden characters second; either failure
		// hides the loading indicator and shows an error without contacting the service.
		if (this.username.text != string.Empty)
		{
			if (this.username.text.IndexOfAny(LobiSignup.SpecialChars) == -1)
			{
				// The name is stored before sign-up so the later callbacks can compare it and
				// clear it on failure.
				Attributes.SetUserName(this.username.text);
				this.loading.SetActive(true);
				LobiCoreBridge.SetAccountBaseName(this.username.text);
				// The bridge is given this GameObject's name and the callback method's name as the
				// target for its reply, so renaming either breaks the chain.
				LobiCoreAPIBridge.SignupWithBaseName(base.name, "SignupCallback", this.username.text);
			}
			else
			{
				this.loading.SetActive(false);
				this.errorPopup.Show("使用できない\n記号が含まれています");
			}
		}
		else
		{
			this.loading.SetActive(false);
			this.errorPopup.Show("名前が空白です\n入力してください");
		}
	}

	private void ExitScene()
	{
		this.sceneAnimationController.gameObject.SetActive(true);
	}

	private void OpenMenuScene()
	{
		Attributes.SetCheckSceneImobile("Menu");
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Exact, case-sensitive match against each name in turn; an empty list returns false.
	/// </summary>
	private bool CheckNameExisted(string name, List<string> nameList)
	{
		for (int i = 0; i < nameList.Count; i++)
		{
			Debug.Log("Check: " + name + " == " + nameList[i]);
			if (name == nameList[i])
			{
				Debug.Log("LOBI: Name existed!!!!!!!!!!!");
				return true;
			}
		}
		Debug.Log("LOBI: Name is new!!!!");
		return false;
	}

	private void SendRankingCallback(string message)
	{
		Debug.Log("Sendranking " + message);
		// Requests today's top_score ranking with the cursor at the player's own entry;
		// GetSelfRankingCallback reads self_order from the reply.
		LobiRankingAPIBridge.GetRanking(base.name, "GetSelfRankingCallback", "top_score", LobiRankingAPIBridge.RankingRange.Today, LobiRankingAPIBridge.RankingCursorOrigin.Self, 1, 1);
	}

	public void SignupCallback(string message)
	{
		Debug.Log("Signup" + message);
		Debug.Log("Lobi sign in: " + LobiCoreBridge.IsSignedIn());
		if (LobiCoreBridge.IsSignedIn())
		{
			Debug.Log("LOBI: IsSignedIn!!!!!!!!!!!");
			// Requests the all-time top_score ranking starting from the top; GetRankCallback
			// checks the chosen name against the names it returns.
			LobiRankingAPIBridge.GetRanking(base.name, "GetRankCallback", "top_score", LobiRankingAPIBridge.RankingRange.All, LobiRankingAPIBridge.RankingCursorOrigin.Top, 1, 10000000);
		}
		else
		{
			Debug.Log("LOBI: Cannot connect!!!!!!!!!!!");
			// Clearing the stored name and pushing the empty value to the account base name undoes
			// what Signup set.
			Attributes.SetUserName(string.Empty);
			LobiCoreBridge.SetAccountBaseName(Attributes.userName);
			this.errorPopup.Show("ログインに失敗しました\n再度お試し下さい");
			this.loading.SetActive(false);
		}
	}

	private void GetRankCallback(string message)
	{
		Debug.Log("LOBI RANKING LIST: " + message);
		Debug.Log(message);
		Dictionary<string, object> response = LobiMiniJSON.Json.Deserialize(message) as Dictionary<string, object>;
		// status_code arrives as a string and is parsed; 0 means success and any other value takes
		// the failure branch.
		int statusCode = int.Parse((string)response["status_code"]);
		Debug.Log("GET RANKING CALLBACK " + statusCode);
		if (statusCode == 0)
		{
			Dictionary<string, object> result = (Dictionary<string, object>)response["result"];
			List<object> orders = (List<object>)result["orders"];
			List<string> names = new List<string>();
			Debug.Log("LOBI: Get Name list!!!!!!!!!!!");
			for (int i = 0; i < orders.Count; i++)
			{
				Dictionary<string, object> order = (Dictionary<string, object>)orders[i];
				names.Add(order["name"].ToString());
				Debug.Log(order["name"]);
			}
			Debug.Log("Check name existed: " + Attributes.userName + ":_:" + names.Count);
			// A name that appears anywhere in the returned ranking counts as taken, so the user
			// must pick another.
			if (this.CheckNameExisted(Attributes.userName, names))
			{
				Debug.Log("LOBI: Name is existed ! Show popup !!!!!!!!!!!");
				Attributes.SetUserName(string.Empty);
				LobiCoreBridge.SetAccountBaseName(Attributes.userName);
				this.errorPopup.Show("その名前は既に\n使われています");
				this.loading.SetActive(false);
			}
			else
			{
				Debug.Log("LOBI: REGISTER OK, Switch to main menu");
				// Submits a score of 0 to top_score; the reply continues the chain in
				// SendRankingCallback.
				LobiRankingAPIBridge.SendRanking(base.name, "SendRankingCallback", "top_score", 0L);
				this.googleAnalytics.LogEvent("Login", "名前入力成功回数", "time=", 1L);
			}
		}
		else
		{
			Attributes.SetUserName(string.Empty);
			LobiCoreBridge.SetAccountBaseName(Attributes.userName);
			this.errorPopup.Show("ログインに失敗しました\n再度お試し下さい");
			this.loading.SetActive(false);
		}
	}

	private void GetSelfRankingCallback(string message)
	{
		Dictionary<string, object> response = LobiMiniJSON.Json.Deserialize(message) as Dictionary<string, object>;
		int statusCode = int.Parse((string)response["status_code"]);
		Debug.Log("GET RANKING CALLBACK " + message);
		if (statusCode == 0)
		{
			Dictionary<string, object> result = (Dictionary<string, object>)response["result"];
			Dictionary<string, object> selfOrder = (Dictionary<string, object>)result["self_order"];
			// The user id is stored only on a successful reply, but the scene exits either way.
			Attributes.SetUserID((string)selfOrder["uid"]);
		}
		this.ExitScene();
		this.loading.SetActive(false);
	}
}
