/*
 * Builds the medaroid scroll list and shows the selected medaroid's details. Start fills the
 * container with 50 two-item rows, places it, shows the saved medaroid and restores the scroll
 * position saved by MedaroidButton.OKSetMedaroid. Scroll items call SetSelectedMedaroid through
 * the static instance and keep the selected item in current.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedaroidGroup: MonoBehaviour {
	private  AdgenerationController adGen;
	public GameObject medaroidGroup;
	public Transform container;
	public Image selectedMedaroid;
	public static Medaroid currentMedaroid;
	Medaroid[] medaroids;
	public Text txtName;
	public Text txtDetail;
	public StarsController size;
	public StarsController weight;
	public StarsController speed;
	public Text textNameMedaroid;
	public static float posViewX;
	public MedaroidScrollItem current;
	public Sprite bgSelected;
	private bool isSmall;
	public GameObject popupGetNew;
	public static int currentID;
	public static MedaroidGroup instance = null;
	void Awake () {
	}
	// Use this for initialization
	void Start () {
		

		instance = this;
		if (Attributes.isMenuMusic == false) {
			SoundManager.instance.PlayMusic (BGM.BGM_MENU);
			Attributes.isMenuMusic = true;
		}

		medaroids = MedaroidLoader.LoadAll ().ToArray ();
		// Row i takes medaroids 2i and 2i+1, so 100 medaroids are read: row 49 uses 98 and 99.
		for (int i = 0; i < 50; i++) {
			var scrollItem = Instantiate(medaroidGroup); 
			scrollItem.transform.SetParent (container);
			scrollItem.transform.localScale = new Vector3 (1, 1, 1);
			scrollItem.GetComponent<MedaroidGroupController>().SetSprites(medaroids[2*i],medaroids[2*i+1]);
		}
		container.GetComponent<RectTransform>().anchoredPosition = new Vector2(3820, 0);
		if (Attributes.GetMedaroid () != null) {
			SetSelectedMedaroid (Attributes.GetMedaroid());
		}
		// A stored x of 0 counts as nothing saved, so the start position of 3820 stays.
		if (posViewX != 0) {
			container.GetComponent<RectTransform>().anchoredPosition = new Vector2(posViewX, 0);
		}
	}

	public void SetSelectedMedaroid(Medaroid selMed){
			selectedMedaroid.sprite = MedaroidLoader.GetBigSprite (selMed);
			txtName.text = selMed.name;
			txtDetail.text = selMed.description;
			size.SetStars (selMed.size);
			weight.SetStars (selMed.weight);
			speed.SetStars (selMed.speed);
			textNameMedaroid.text = selMed.name + "をセットしました";
		// Runs once per component: the first sprite sets the native size and is shrunk by 1.5, and
		// later sprites keep that size and scale.
		if (isSmall == false) {
			selectedMedaroid.GetComponent<Image> ().SetNativeSize ();
			RectTransform rTransform = selectedMedaroid.rectTransform;
			rTransform.localScale = rTransform.localScale/1.5f;
			isSmall = true;
		}
	}



	public void ClickUnlockGacha(){
		popupGetNew.SetActive (true);
	}
}
