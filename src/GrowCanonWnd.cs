/*
 * Small guide window. Its grow button switches to GROWBOOK on the TREASUERBOOKSUBWND tab, and its
 * close button just dismisses it. Both routes call CloseThisGrowWnd, which clears NeedStongWnd and
 * releases GROWCANONGUIDE.
 */
using UnityEngine;

public class GrowCanonWnd : GUIBase {
    public UIButton growBtn;
    public GameObject closeBtn;

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected void Awake() {
        if(growBtn == null) {
            Debug.LogError("预制 growBtn 为空");
        }
        if(closeBtn == null) {
            Debug.LogError("预制 closeBtn 为空");
        }


        if(growBtn != null) {
            UIEventListener.Get(growBtn.gameObject).onClick = OpenGrowWnd;
        }
        if(closeBtn != null) {
            UIEventListener.Get(closeBtn).onClick = CloseGrowWnd;
        }
    }

    /// <summary>
    /// 打开成长界面
    /// </summary>
    protected void OpenGrowWnd(GameObject go) {
        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.TREASUERBOOKSUBWND, GUIType.NONE);
        CloseThisGrowWnd();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    protected void CloseGrowWnd(GameObject go) {
        CloseThisGrowWnd();
    }

    /// <summary>
    /// 关闭该窗口
    /// </summary>
    protected void CloseThisGrowWnd() {
        // RebornWnd.Refresh sets this flag back to true after a revive; every exit from this
        // window clears it again.
        GameCenter.settlementMng.NeedStongWnd = false;
        GameCenter.uIMng.ReleaseGUI(GUIType.GROWCANONGUIDE);
    }
}
