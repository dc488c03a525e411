using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Generic popup with an optional title. The close action is kept after Hide, so it runs again on
/// the next Hide unless it is replaced or the popup is shown with a title and content.
/// </summary>
public class Popup : MonoBehaviour
{

    public Text textContent;

    public Text textTitle;

    private Action evtOnClose;

    private Action evtOnOpen;

    /// <summary>
    /// Either text field may be left unassigned; this overload skips any field that is null.
    /// </summary>
    public void Show(string title, string content)
    {
        this.evtOnClose = null;
        if (textContent != null)
        {
            textContent.text = content;
        }
        if (textTitle != null)
        {
            textTitle.text = title;
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike the two-string overload, this one needs textContent to be assigned.
    /// </summary>
    public void Show(string content)
    {
        textContent.text = content;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only this overload runs the open action.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        if (evtOnOpen != null)
            evtOnOpen();
    }

    /// <summary>
    /// Sets only the close action; it does not show the popup.
    /// </summary>
    public void Show(Action callback)
    {
        this.evtOnClose = callback;
    }

    public void Show(string title, string content, Action callback)
    {
        this.Show(title, content);
        this.evtOnClose = callback;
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
