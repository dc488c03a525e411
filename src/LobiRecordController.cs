/*
 * Connects the game to the Lobi recording SDK through a static instance. It captures play video
 * only when the video-record setting is on, and opens the SDK's post sheet with the score. When
 * that sheet is dismissed with a message containing "1", the game manager's share check runs.
 */
using UnityEngine;
using Kayac.Lobi.SDK;

public class LobiRecordController : MonoBehaviour {
    public AudioListener audioListener;
    /// <summary>
    /// Set in Awake, so other scripts can reach it only after this object has woken; a second copy
    /// would replace it.
    /// </summary>
    public static LobiRecordController instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

	void Start () {
        // The popover is set up once at start, before any post sheet can be shown.
        LobiCoreBridge.SetupPopOverController(100, 100, LobiCoreBridge.PopOverArrowDirection.Left);

        // The SDK calls back by the object's name and the method's name as a string, so renaming
        // this GameObject or DismissingPostVideoViewCallback silently stops the callback.
        LobiRecBridge.RegisterDismissingPostVideoViewNotification(name, "DismissingPostVideoViewCallback");
    }

	void OnEnable() {
        // Unretained video is discarded both when this component is enabled and when it is
        // disabled.
        LobiRecBridge.RemoveUnretainedVideo();
	}

	void OnDisable() {
        LobiRecBridge.RemoveUnretainedVideo();
	}

    void OnLevelWasLoaded(int level) {
    }

	public void StartRecord () {
        // When recording is off this does nothing, and the later PostVideo shows the settings hint
        // instead.
        if (Attributes.videoRecord == Attributes.ON) {
            LobiRecBridge.SetMicEnable(false);
            LobiRecBridge.SetPreventSpoiler(false);
            LobiRecBridge.SetCapturePerFrame(3);

            Debug.Log("LOBIREC: is ON, start capturing");
            LobiRecBridge.StartCapturing();
        }
    }

    public void StopRecord() {
        LobiRecBridge.StopCapturing();
    }

    public void PostVideo() {
        if (Attributes.videoRecord == Attributes.ON) {
            LobiRecBridge.PresentLobiPost ("メダロイド〜大乱戦！おはじきロワイヤル〜",
                    "#メダロイド スコア「" + GameManager.instance.score + "」獲得で現在「 " + GameManager.instance.kill +" 」位ランクイン！ #ドヤ",
                    GameManager.instance.score,
                    "play",
                    "{\"type\":\"game video\",\"game_engine\":\"unity\"}");
        } else {
            GamePlayUIController.instance.ShowBluePopup("失敗","動画をシェアするには設定画面から録画設定をオンにしてください");
        }

        // The flag is cleared whether the post sheet opened or the hint popup was shown.
        Attributes.isShowAdImobile = false;
    }

    void DismissingPostVideoViewCallback(string message) {
        Debug.Log ("LOBIREC POST VIDEO: " + message);
        // The dismiss message is matched only by containing "1" anywhere, so any message with that
        // digit runs the share check.
        if (message.Contains("1")) {
            GameManager.instance.CheckDateShare ();
        }
    }
}
