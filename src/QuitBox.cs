/*
 * Quit dialog: confirming exits the game, and either button then releases the quit window.
 */
using UnityEngine;

public class QuitBox : GUIBase
{
    private void Awake()
    {
        mutualExclusion = false;
    }


    public void ClickQuit()
    {
        GameCenter.instance.GameExit();
        ClickCancel();
    }

    public void ClickCancel()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.QUITWND);
    }
}
