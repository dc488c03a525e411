/*
 * When the scene starts, this Unity component initializes the AdtechStudio plugin, stores five
 * string settings in it and then calls its launch step.
 */
using UnityEngine;

using UnityEngine.Assertions;

public class AdtechStudio : MonoBehaviour
{
    public AdtechStudio()
    {
    }

    private void Start()
    {
        // Initialization runs first and launchIfNeeded runs last, so every key is set before the
        // launch call.
        AdtechStudioPlugin.initialize();
        AdtechStudioPlugin.setObject("dmid", "YOUR_DMID");
        AdtechStudioPlugin.setObject("cid", "YOUR_CID");
        AdtechStudioPlugin.setObject("pid", "1");
        AdtechStudioPlugin.setObject("cpi", "1");
        AdtechStudioPlugin.setObject("hash", "#dmid+uuid+iu+jb");
        AdtechStudioPlugin.launchIfNeeded();

    }
    private void Update()
    {

    }
    void OnGUI()
    {

    }
}
