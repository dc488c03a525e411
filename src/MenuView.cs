/*
 * Starts the menu music once, using the shared Attributes flag to avoid restarting it.
 */
using UnityEngine;

public class MenuView : MonoBehaviour {

    void Start(){
        if (!Attributes.isMenuMusic){
            SoundManager.instance.PlayMusic(BGM.BGM_MENU);
            Attributes.isMenuMusic = true;
        }
    }

}
