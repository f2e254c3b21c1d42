/*
 * Shows a confirmation window that clears the dungeon manager's toppk ready flag on open, starts a
 * 5-unit countdown, and closes itself when the countdown times out.
 */
using UnityEngine;

public class ToppkSureWnd : GUIBase {

    public UITimer time;

    void Awake() {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
    }

    protected override void OnOpen() {
        base.OnOpen();
        GameCenter.dungeonMng.IsNeedOpenToppkReady = false;
        Sure();
    }

    protected override void OnClose() {
        base.OnClose();
    }


    private void Sure() {
        if (time != null) {
            // The timeout handler is reassigned on every open.
            time.StartIntervalTimer(5);
            time.onTimeOut = (GameObject go) => {
                Debug.Log("请求进入天梯场景！！！");
                CloseUI();
            };
        }
    }
}
