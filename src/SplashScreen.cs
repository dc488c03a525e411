/*
 * Splash scene that records the play count on early launches, waits two seconds, then shows a
 * whiteout animation whose end event picks the next scene. In trial state it checks sign-in
 * through LobiCoreBridge and loads Menu if signed in or Login if not. Outside trial state it loads
 * Menu directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Kayac.Lobi.SDK;

using UnityEngine;
using Assets;

public class SplashScreen : MonoBehaviour {

    public AnimationController whiteout;
    /// <summary>
    /// Width over height rounded to two decimals; for example, 1080 by 1920 gives 0.5625, stored as
    /// 0.56.
    /// </summary>
    public static float aspectRatio;

    void Awake()
    {
        //アスペクト比
        aspectRatio = (float)System.Math.Round((float)Screen.width / Screen.height, 2);


        //ステータスバー
        ApplicationStatusBar.statusBarState = ApplicationStatusBar.States.VisibleOverContent;
        ApplicationStatusBar.navigationBarState = ApplicationStatusBar.States.Hidden;
    }

    void Start()
    {
        //初回起動時にプレイ回数を記録する
        if(Attributes.countPlayTime <= 1)
        {
            // Only called while the stored count is 0 or 1.
            Attributes.SetCountPlayTime();
        }

        whiteout.gameObject.SetActive(false);
        // Subscribed while the object is inactive, so the handler is in place before the
        // animation, activated after the delay, can end.
        whiteout.evtAnimationEnd += OnWhiteout;

        DelayStart(2f, delegate () {
            whiteout.gameObject.SetActive(true);
        });
    }

    void OnWhiteout()
    {
        if (Attributes.GetTrialState() == TrialState.TRIAL)
        {
            //ログイン処理
            if (LoginLobi())
            {
                //自動ログイン
                Application.LoadLevel("Menu");
            }
            else
            {
                //手動ログイン
                Application.LoadLevel("Login");
            }
        }
        else
        {
            //通常の起動処理
            Application.LoadLevel("Menu");
        }
    }

    void DelayStart(float delay, Action action)
    {
        StartCoroutine(DelayStartCoroutine(delay, action));
    }

    IEnumerator DelayStartCoroutine(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    //lobiのログインチェック
    private bool LoginLobi()
    {
        // The account base name must be set before the sign-in check.
        LobiCoreBridge.SetAccountBaseName(Attributes.userName);
        return LobiCoreBridge.IsSignedIn();
    }
}
