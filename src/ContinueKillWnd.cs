/*
 * Top-layer popup that shows the current kill streak on each battle report update. Each update
 * restarts a three-second timer, so the window closes three seconds after the last update.
 */
using UnityEngine;

public class ContinueKillWnd : GUIBase
{
    public UILabel continueKill;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = false;       
    }

    protected override void OnOpen()
    {
        base.OnOpen();        
    }

    protected override void OnClose()
    {
        base.OnClose();       
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.battleFieldMng.OnBattleReportUpdate += Refresh;            
        }
        else
        {
            GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        if (continueKill != null)
            continueKill.text = GameCenter.battleFieldMng.CurContinueKill.ToString();

        // Cancelling first keeps only one close pending, so each new update extends the display.
        CancelInvoke("delay");
        Invoke("delay",3);
    }
    void delay() {
        GameCenter.uIMng.ReleaseGUI(GUIType.BATTLEFKILL);
    }
}
