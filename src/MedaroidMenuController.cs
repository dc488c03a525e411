/*
 * Starts the Medaroid scene's ad banner when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class MedaroidMenuController: MonoBehaviour {
	void Start () {		
		AdgBannerShow.instance.StartIDWithoutResult (AdgBannerShow.LocalScene.Medaroid);
	}
}
