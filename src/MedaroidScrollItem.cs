/*
 * One cell in the medaroid list. SetMedaroid shows either the medaroid or the locked sprite. A
 * click on a shown medaroid selects it, and a click on a locked one opens the get-new popup under
 * the Canvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedaroidScrollItem: MonoBehaviour {
	public Sprite bgSelected;
	public Sprite bgDefault;
	public Sprite locked;
	public Image bgItemMedaroid;
	public Image imageItemMedaroid;
	public Medaroid medaroid;
	public GameObject popupGetNew;
	private bool isClicked;
	private bool isDefault;
	void Start(){
		// Runs after SetMedaroid, which MedaroidGroup calls right after creating the row, so
		// medaroid is already set when the saved id is compared.
		if (Attributes.currentMedaroid.id == medaroid.id) {
			MedaroidGroup.instance.SetSelectedMedaroid (medaroid);
			MedaroidGroup.currentMedaroid = medaroid;
			SetActiveSelected (true);
			isClicked = true;
		}
	}
	public void OnClickMedaroidItem(){
		SoundManager.instance.PlaySFX (SFX.TAP);
		// Locked items are recognized by their sprite being the locked sprite.
		if(imageItemMedaroid.sprite != locked){
			if (isClicked == false && isDefault == false) {
				SetActiveSelected (true);
				MedaroidGroup.instance.SetSelectedMedaroid (medaroid);
				MedaroidGroup.currentMedaroid = medaroid;
				isClicked = true;
			}
		} else{
			Instantiate(popupGetNew,popupGetNew.transform.position,Quaternion.identity);
			GameObject.Find ("PopupGetNew(Clone)").transform.SetParent (GameObject.Find ("Canvas").transform, false);
		}
	}

	private void SetActiveSelected(bool isSelected){
		if (isSelected == true) {
			GetComponent<Image> ().sprite = bgSelected;
			// Deselecting the previous item clears its isClicked, so it can be chosen again.
			if (MedaroidGroup.instance.current) {
				MedaroidGroup.instance.current.SetActiveSelected (false);
			}
			MedaroidGroup.instance.current = this;
		} else {
			GetComponent<Image> ().sprite = bgDefault;
			isClicked = false;
		}
	}

	public void SetMedaroid(Medaroid med){
		medaroid = med;
		if(med.isPurchased == true){
			imageItemMedaroid.sprite = MedaroidLoader.GetSprite(med.name);
			imageItemMedaroid.GetComponent<Image> ().SetNativeSize ();
		}else{
			imageItemMedaroid.sprite = locked;
			imageItemMedaroid.GetComponent<Image> ().SetNativeSize ();
		}
	}
}
