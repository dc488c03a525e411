/*
 * Settings screen that copies four stored on/off values from Attributes onto UI toggles at Start
 * and writes each toggle's new state back through Attributes setters when it changes. Each handler
 * except SE plays a tap sound only while the stored SE value is on, then stores the new value. The
 * BGM and SE handlers also drive SoundManager directly. BackMenu closes the banners and loads the
 * Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingView : MonoBehaviour {
    public GoogleAnalyticsV3 googleAnalytics;

    public Toggle toggleNotification;
    public Toggle toggleVideoRecorder;
    public Toggle toggleBGM;
    public Toggle toggleSE;

    void Awake()
    {
        // Runs in Awake, so the banner request for this scene starts before Start runs.
        AdgBannerShow.instance.StartIDWithoutResult(AdgBannerShow.LocalScene.Setting);
    }

    /// <summary>
    /// A stored value that is neither the ON nor the OFF code leaves that toggle as set in the
    /// scene. Setting isOn raises the toggle's value-changed event when the value differs, so any
    /// handler wired to it also runs here.
    /// </summary>
    void Start () {
        googleAnalytics = GoogleAnalyticsV3.getInstance();

        //Toggleの初期設定
        if (Attributes.Notification == (int)ToggleState.TOGGLE_ON)
        {
            toggleNotification.isOn = true;
        }
        else if (Attributes.Notification == (int)ToggleState.TOGGLE_OFF)
        {
            toggleNotification.isOn = false;
        }

        if (Attributes.videoRecord == (int)ToggleState.TOGGLE_ON)
        {
            toggleVideoRecorder.isOn = true;
        }
        else if (Attributes.videoRecord == (int)ToggleState.TOGGLE_OFF)
        {
            toggleVideoRecorder.isOn = false;
        }

        if (Attributes.BGM == (int)ToggleState.TOGGLE_ON)
        {
            toggleBGM.isOn = true;
        }
        else if (Attributes.BGM == (int)ToggleState.TOGGLE_OFF)
        {
            toggleBGM.isOn = false;
        }

        if (Attributes.SE == (int)ToggleState.TOGGLE_ON)
        {
            toggleSE.isOn = true;
        }
        else if (Attributes.SE == (int)ToggleState.TOGGLE_OFF)
        {
            toggleSE.isOn = false;
        }
    }

    //BackButton
    public void BackMenu()
    {
        ADGNativeAndroid.instance.HideBanner();
        ADGNativeAndroid.instance.CloseBanners();

        SoundManager.instance.PlaySFX(SFX.TAP);

        Application.LoadLevel("Menu");
        // Setting the flag makes MenuView's Start skip starting the menu music again.
        Attributes.isMenuMusic = true;
    }

    //ToggleのValueChanged
    public void onValueChangedNotification(bool isOn)
    {
        if (Attributes.SE == (int)ToggleState.TOGGLE_ON)
        {
            SoundManager.instance.PlaySFX(SFX.TAP);
        }

        // Reads the toggle itself rather than the isOn parameter; when called from the event, both
        // hold the new state.
        if (toggleNotification.isOn)
        {
            Attributes.SetNotification((int)ToggleState.TOGGLE_ON);
        }
        else
        {
            Attributes.SetNotification((int)ToggleState.TOGGLE_OFF);
        }
    }

    public void onValueChangedSE(bool isOn)
    {
        if (toggleSE.isOn)
        {
            Attributes.SetSE((int)ToggleState.TOGGLE_ON);
            // This check runs after SetSE, so whether the tap plays depends on the value just
            // stored.
            if(Attributes.SE == (int)ToggleState.TOGGLE_ON)
            {
                SoundManager.instance.PlaySFX(SFX.TAP);
            }

            // ToggleSFX gets the opposite of the toggle state: false when SE is turned on, true
            // when it is turned off.
            SoundManager.instance.ToggleSFX(false);
            Debug.Log("1");
        }
        else
        {
            Attributes.SetSE((int)ToggleState.TOGGLE_OFF);
            SoundManager.instance.ToggleSFX(true);
            Debug.Log("0");
        }
    }

    public void onValueChangedVideoRecorder(bool isOn)
    {
        if (Attributes.SE == (int)ToggleState.TOGGLE_ON)
        {
            //SE ON
            SoundManager.instance.PlaySFX(SFX.TAP);
        }

        if (toggleVideoRecorder.isOn)
        {
            Attributes.SetVideoRecorder((int)ToggleState.TOGGLE_ON);
        }
        else
        {
            Attributes.SetVideoRecorder((int)ToggleState.TOGGLE_OFF);
        }

        // Logged on every change in either direction, each time with a value of 1.
        googleAnalytics.LogEvent("Main menu", "録画設定オンにした回数・オフにした回数", "time=", 1);
    }

    public void onValueChangedBGM(bool isOn)
    {
        if (Attributes.SE == (int)ToggleState.TOGGLE_ON)
        {
            //ON
            SoundManager.instance.PlaySFX(SFX.TAP);
        }

        if (toggleBGM.isOn)
        {
            Attributes.SetBGM((int)ToggleState.TOGGLE_ON);
            // Marking the menu music as playing means returning to Menu will not start it a second
            // time.
            Attributes.isMenuMusic = true;
            SoundManager.instance.PlayMusic(BGM.BGM_MENU);
            Debug.Log("1");
        }
        else
        {
            Attributes.SetBGM((int)ToggleState.TOGGLE_OFF);
            // Turning BGM off passes true to ToggleMusic.
            SoundManager.instance.ToggleMusic(true);
            Debug.Log("0");
        }
    }

}
