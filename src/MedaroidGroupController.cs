/*
 * Holds one row of the scroll list: SetSprites hands each medaroid to its scroll item and keeps a
 * reference to both.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedaroidGroupController: MonoBehaviour {
	public Medaroid leftMedaroid;
	public Medaroid rightMedaroid;
	public MedaroidScrollItem left;
	public MedaroidScrollItem right;
	public GameObject bgLeftMedaroid;
	public GameObject bgRightMedaroid;
	public Sprite spriteSelected;
	public Sprite spriteDefault;
	public void SetSprites(Medaroid medaroid1,Medaroid medaroid2){
		left.SetMedaroid (medaroid1);
		right.SetMedaroid (medaroid2);
		leftMedaroid = medaroid1;
		rightMedaroid = medaroid2;
	}
}
