/*
 * Handles the medaroid screen's buttons and slides its scroll container. RightMedaroid and
 * LeftMedaroid set one direction flag and clear the other, and Update then moves the container 15
 * units per frame for 40 frames. OKSetMedaroid stores the selected medaroid and the scroll
 * position, which MedaroidGroup restores on the next load.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedaroidButton: MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public GameObject popupSetMedaroid;
	private bool isMoveRight;
	private bool isMoveLeft;
	private float timeCounter;
	public Transform container;
	// Use this for initialization
	void Start () {
		this.googleAnalytics = GoogleAnalyticsV3.getInstance();
	}
	
	// Update is called once per frame
	void Update () {
		if (isMoveRight == true) {
			// Right moves the content left: 40 frames of 15 units give 600 units per press, and
			// movement stops early once x passes -3150, leaving the flag set until another press.
			if (container.GetComponent<RectTransform>().anchoredPosition.x >= -3150 && isMoveLeft == false) {
				container.GetComponent<RectTransform>().anchoredPosition -= new Vector2 (15, 0);
				timeCounter++;
				if (timeCounter >= 40) {
					timeCounter = 0;
					isMoveRight = false;
				}
			}
		}
		if (isMoveLeft == true) {
			if (container.GetComponent<RectTransform>().anchoredPosition.x <= 3790 && isMoveRight == false) {
				container.GetComponent<RectTransform>().anchoredPosition += new Vector2 (15, 0);
				timeCounter++;
				if (timeCounter >= 40) {
					timeCounter = 0;
					isMoveLeft = false;
				}
			}
		}
	}


	public void BackMenu2(){
		ADGNativeAndroid.instance.HideBanner();
		ADGNativeAndroid.instance.CloseBanners();
		SoundManager.instance.PlaySFX (SFX.TAP);
		Application.LoadLevel ("Menu");
		Attributes.isMenuMusic = true;
	}
	public void RightMedaroid(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		isMoveRight = true;
		isMoveLeft = false;
		timeCounter = 0;
	}
	public void LeftMedaroid(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		isMoveLeft = true;
		isMoveRight = false;
		timeCounter = 0;
	}
	public void SetMedaroid(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupSetMedaroid.SetActive (true);
	}
	public void OKSetMedaroid(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		popupSetMedaroid.SetActive (false);
		Attributes.SetMedaroid (MedaroidGroup.currentMedaroid);
		MedaroidGroup.posViewX = container.GetComponent<RectTransform> ().anchoredPosition.x;
		this.googleAnalytics.LogEvent ("Medaroid", "メダロイドをセットした回数", "time=", 1);
	}


	public void YesGetNew(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		// Instantiated copies get the prefab name plus (Clone), so this finds the popup that
		// MedaroidScrollItem created.
		Destroy (GameObject.Find ("PopupGetNew(Clone)"));
		Application.LoadLevel ("Gacha");
		// Makes GachaMenuController.BackToMainMenu return to the Medaroid scene.
		Attributes.isClickYesGacha = true;
	}

	public void NoGetNew(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		Destroy (GameObject.Find ("PopupGetNew(Clone)"));
	}
}
