/*
 * Draws one medaroid at random when the scene starts and shows it. Start loads every medaroid,
 * turns each gachaPercent into an integer weight and sums the weights into S. SetSpriteGacha then
 * asks RandomController for a weighted index and records the pick as purchased if it was not
 * owned. It also fills the name, description, image and star panels, and starts Wait. Wait sets
 * the static isBackGacha flag after four seconds, and ReloadLevel does nothing until that flag is
 * set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class GachaController : MonoBehaviour {

	public Text txtName;
	public Text txtDetail;
	public Image imgMedaroid;
	public StarsController sizeStars;
	public StarsController weightStars;
	public StarsController speedStars;
	public GameObject bgGacha;
	public GameObject textGacha;
	public Sprite gachaNew;
	public Sprite gachaOld;
	public Sprite getText;
	public Sprite newText;
	/// <summary>
	/// Static so GachaMenuController.BackToMainMenu can read it; Start clears it and Wait sets it.
	/// </summary>
	public static bool isBackGacha;
	private int random;
	private int index;
	/// <summary>
	/// Holds one weight per medaroid in load order; slots past the loaded count stay 0, so they
	/// cover an empty range and are never picked.
	/// </summary>
	float[] arrayPercent;
	Medaroid[] medaroids;
	int S;
	// Use this for initialization
	void Start () {
		isBackGacha = false;
		arrayPercent = new float[100];
		medaroids = MedaroidLoader.LoadAll ().ToArray ();
		for (int i = 0; i < medaroids.Length; i++) {
			// Maps the listed percentages to weights 1 to 5, so 1.00 becomes 3; any other value is
			// kept as it is, and S adds only its integer part.
			if (medaroids [i].gachaPercent == 0.33f) {
				medaroids [i].gachaPercent = 1;
			} else if (medaroids [i].gachaPercent == 0.67f) {
				medaroids [i].gachaPercent = 2;
			} else if (medaroids [i].gachaPercent == 1.00f) {
				medaroids [i].gachaPercent = 3;
			} else if (medaroids [i].gachaPercent == 1.33f) {
				medaroids [i].gachaPercent = 4;
			} else if (medaroids [i].gachaPercent == 1.67f) {
				medaroids [i].gachaPercent = 5;
			}
			arrayPercent [i] = medaroids [i].gachaPercent;
			S += (int)arrayPercent [i];
		}
		SetSpriteGacha ();
		SoundManager.instance.PlaySFX (SFX.SFX_GACHA_FINISH);
	}
	void SetSpriteGacha(){
		RandomController ();
		if (medaroids [index].isPurchased == false) {
			bgGacha.GetComponent<Image> ().sprite = gachaNew;
			textGacha.GetComponent<Image> ().sprite = newText;
			Attributes.AddPurchasedMedaroid (medaroids [index]);
		} else {
			bgGacha.GetComponent<Image> ().sprite = gachaOld;
			textGacha.GetComponent<Image> ().sprite = getText;
		}
		imgMedaroid.sprite = MedaroidLoader.GetBigSprite (medaroids [index]);
		imgMedaroid.GetComponent<Image>().SetNativeSize();
		RectTransform rTransform = imgMedaroid.rectTransform;
		rTransform.localScale = rTransform.localScale/1.3f;
		txtName.text = medaroids [index].name;
		txtDetail.text = medaroids [index].description;
		sizeStars.SetStars (medaroids [index].size);
		weightStars.SetStars (medaroids [index].weight);
		speedStars.SetStars (medaroids [index].speed);
		StartCoroutine (Wait ());
	}
	private void RandomController(){
		// Integer Random.Range excludes the upper bound, so with S = 6 the roll is 0 to 5.
		random = Random.Range (0, S);
		for (int i = arrayPercent.Length - 1; i >= 0; i--) {
			// Picks i when random falls in [sum of weights before i, sum through i). With weights
			// 1, 2, 3: random 0 picks index 0, and 1 and 2 pick index 1.
			if (random >= SumPercent (i) && random < SumPercent(i+1)) {
				index = i;
				Debug.Log ("Random:" + random);
				Debug.Log ("Index:" + index);
				Debug.Log ("Tong1:" + SumPercent (i));
				Debug.Log ("Tong2:" + SumPercent(i+1));
			}
		}
	}
	private float SumPercent(int a){
		float sum = 0;
		for (int i = 0; i < a; i++) {
			sum += arrayPercent [i]; 
		}
		return sum;
	}
	private IEnumerator Wait(){
		yield return new WaitForSeconds (4);
		isBackGacha = true;
	}
	public void ReloadLevel () {
		if (isBackGacha == true) {
			SoundManager.instance.PlaySFX (SFX.TAP);
			Application.LoadLevel ("Gacha");
			SoundManager.instance.PlayMusic (BGM.BGM_MENU);
			Attributes.isMenuMusic = true;
		}
	}
}
