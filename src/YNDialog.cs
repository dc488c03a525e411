/*
 * Yes/no dialog built on Popup: each button runs its action, if one is set, then Hide, which also
 * runs any inherited close action.
 */
using UnityEngine.UI;
using System;

public class YNDialog : Popup
{
    Action mActionYes;
    Action mActionNo;

    public void OnYesButtonClick()
    {
        if (mActionYes != null)
            mActionYes();
        this.Hide();
    }

    public void OnNoButtonClick()
    {
        if (mActionNo != null)
            mActionNo();
        this.Hide();
    }

    public void Show(string title, string content, Action actionYes, Action actionNo)
    {
        // The base Show clears the close action, so only actions set after this call remain.
        this.Show(title, content);
        this.mActionYes = actionYes;
        this.mActionNo = actionNo;
    }
}
