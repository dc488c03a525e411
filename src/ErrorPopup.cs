/*
 * Shows a message by activating its object. Hide plays a tap sound, deactivates the object and
 * runs the stored close action, which stays set for later closes until it is replaced.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ErrorPopup : MonoBehaviour
{
    public Text textContent;

    private Action evtOnClose;

    private Action evtOnOpen;

    public void Show(string content)
    {
        textContent.text = content;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A given callback becomes the close action. Show itself never runs it.
    /// </summary>
    public void Show(string content, Action callback)
    {
        this.Show(content);
        // A null callback keeps whatever close action was set before.
        if (callback != null)
            evtOnClose = callback;
    }

    public void Hide()
    {
        SoundManager.instance.PlaySFX(SFX.TAP);
        gameObject.SetActive(false);
        if (evtOnClose != null)
            evtOnClose();
    }

    public void SetOnCloseAction(Action action)
    {
        this.evtOnClose = action;
    }
    public void SetOnOpenAction(Action action)
    {
        this.evtOnOpen = action;
    }
}
