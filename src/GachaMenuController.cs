/*
 * Runs the gacha menu: it shows the price and the player's money, decides which popup a spin
 * request opens, and plays the spin. StartGacha opens the confirm popup when money covers
 * Attributes.paidMoney, otherwise the fail popup or the trial popup depending on the trial state.
 * ActiveGacha checks the money again, deducts the price and starts WaitGachaActive, which shows
 * the spin effect and then the result prefab. BackToMainMenu picks the scene to return to from
 * flags that other screens set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TapjoyUnity;

public class GachaMenuController : MonoBehaviour {
	/// <summary>
	/// Set in Awake; WaitGachaActive parents the spawned prefabs to this instance's transform.
	/// </summary>
	public static GachaMenuController instance;
	public Text currentMoney;
	public Text paidMoney;
	public GameObject prefGachaActive;
	public GameObject prefGachaNew;
	public GameObject gachaMenu;
	public GameObject popupGacha;
	public GameObject popupGachaFail;
	public GameObject popupTrial;
	public Button buttonActive;
	public Button buttonBack;
	public Popup pinkPopup;
	private GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Awake () {
		instance = this;
		this.googleAnalytics = GoogleAnalyticsV3.getInstance();
	}

	void Start () {
		paidMoney.text = Attributes.paidMoney.ToString ("n0");
		UpdateMoney ();
		AdgBannerShow.instance.StartIDWithoutResult (AdgBannerShow.LocalScene.Gachan);
	}
	public void ShowPinkPopup(string content, System.Action callback) {
		this.pinkPopup.Show (string.Empty, content, callback);
	}

	public void AddMoney(int ammount){
		Attributes.AddMoney (ammount);
		UpdateMoney ();
	}

	public void UpdateMoney(){
		currentMoney.text = Attributes.GetMoney ().ToString ("n0");
	}

	public void StartGacha(){
		ADGNativeAndroid.instance.HideBanner ();
		ADGNativeAndroid.instance.CloseBanners();
		// Only a player who cannot pay reaches the other branches; a trial state other than Normal
		// leads to the popup that offers Tapjoy.
		if (Attributes.GetMoney () >= Attributes.paidMoney) {
			popupGacha.SetActive (true);
		} else if (Attributes.GetTrialState () != TrialState.Normal)
		{
			popupGachaFail.SetActive (true);
		} else {
			popupTrial.SetActive (true);
		}
		SoundManager.instance.PlaySFX (SFX.TAP);
	}

	public void ActiveGacha(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		// The balance is checked again here, so nothing is deducted if it fell below the price
		// after the popup opened.
		if (Attributes.GetMoney () >= Attributes.paidMoney) {
			this.googleAnalytics.LogEvent ("Gachan", "ガチャ回転数", "time=", 1);
			// Both buttons stay disabled for the rest of this scene; nothing in this class turns
			// them back on.
			buttonBack.enabled = false;
			buttonActive.enabled = false;
			Attributes.AddMoney (-Attributes.paidMoney);
			popupGacha.SetActive (false);
			StartCoroutine (WaitGachaActive ());
		}
	}

	IEnumerator WaitGachaActive(){
		SoundManager.instance.StopMusic();
		SoundManager.instance.PlaySFX (SFX.SFX_GACHA_ACTIVE);
		var gachaActive = Instantiate (prefGachaActive,
			prefGachaActive.transform.position,
			Quaternion.identity) as GameObject;
		gachaActive.transform.SetParent (instance.transform, false);
		yield return new WaitForSeconds (2);
		SoundManager.instance.StopAllSFX();
		// The result prefab is placed at the spin prefab's position, not its own, after the
		// two-second wait.
		var gachaNew = Instantiate (prefGachaNew,
			prefGachaActive.transform.position,
			Quaternion.identity) as GameObject;
		gachaNew.transform.SetParent (instance.transform, false);
	}

	public void BackToMainMenu(){
		ADGNativeAndroid.instance.HideBanner();
		ADGNativeAndroid.instance.CloseBanners();
		SoundManager.instance.PlaySFX (SFX.TAP);
		// isClickYesGacha is set by MedaroidButton.YesGetNew, so a visit that began from the
		// locked-item popup returns to the Medaroid scene and clears the flag.
		if (Attributes.isClickYesGacha == false) {
			Application.LoadLevel ("Menu");
			Attributes.isMenuMusic = true;
		} else {
			Application.LoadLevel ("Medaroid");
			Attributes.isClickYesGacha = false;
		}
		if (GachaController.isBackGacha == true) {
			Attributes.isMenuMusic = true;
		}
	}

	public void DismissGachaPopup(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupGacha.SetActive (false);
	}

	public void OpenTapjoy(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupGachaFail.SetActive (false);
		if (Tapjoy.IsConnected) {
			Tapjoy.ShowOffers ();
		}
	}

	public void DismissShopPopup(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupGachaFail.SetActive (false);
	}

	public void DisMissTrialPopup(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupTrial.SetActive (false);
	}
		
}
