/*
 * Death window for dungeons that offers a paid revive and a quit option. Awake wires both buttons
 * and asks the server for the day's revive count. When the manager raises OnGetRebornTimesEvent,
 * Refresh works out the price from two config values and shows it with the count. It enables the
 * revive button only if bound plus normal diamonds cover that price. A type-3 revive reported
 * through OnRebornEvent releases the window; opening greys the main camera and disabling restores
 * it.
 */
using UnityEngine;

public class DungeonRebornWnd : GUIBase {
    public UILabel leftTimesLab;
    public UILabel costNumLab;
    public UIButton rebornBtn;
    public UIButton quitBtn;
    public GameObject costObj;

    /// <summary>
    /// Set by Refresh; ClickReborn checks it again, so a click without enough diamonds shows a
    /// message instead of sending the request.
    /// </summary>
    protected bool isEnough = false;

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected void Awake() {
        if(leftTimesLab == null) {
            Debug.LogError("预制 leftTimesLab 为空");
        }
        if(costNumLab == null) {
            Debug.LogError("预制 costNumLab 为空");
        }
        if(rebornBtn == null) {
            Debug.LogError("预制 rebornBtn 为空");
        }
        if(quitBtn == null) {
            Debug.LogError("预制 quitBtn 为空");
        }
        if(costObj == null) {
            Debug.LogError("预制 costObj 为空");
        }

        if(rebornBtn != null) {
            UIEventListener.Get(rebornBtn.gameObject).onClick = ClickReborn;
        }
        if(quitBtn != null) {
            UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
        }

        mutualExclusion = false;

        // The request goes out once per instance; Refresh runs when the reply raises
        // OnGetRebornTimesEvent, provided HandEvent has subscribed it.
        GameCenter.rebornMng.C2S_GetRebornTimes();
    }

    /// <summary>
    /// 窗口打开时调用
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        if(GameCenter.cameraMng != null) {
            GameCenter.cameraMng.MainCameraSetGray(true);
        }
    }

    protected void OnDisable() {
        if(GameCenter.cameraMng != null) {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }
    }

    /// <summary>
    /// 注册界面内的各种事件
    /// </summary>
    /// <param name="_bind">标识符，为 true 则注册事件，否则注销事件</param>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if(_bind) {
            GameCenter.rebornMng.OnRebornEvent += CloseRebornWnd;
            GameCenter.rebornMng.OnGetRebornTimesEvent += Refresh;
        }
        else {
            GameCenter.rebornMng.OnRebornEvent -= CloseRebornWnd;
            GameCenter.rebornMng.OnGetRebornTimesEvent -= Refresh;
        }
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    protected void Refresh() {
        // -1 means no count has arrived yet, so nothing is shown and isEnough keeps its previous
        // value.
        if(GameCenter.rebornMng.RebornTimes == -1) {
            Debug.LogError("RebornTimes 为 -1，请确认是否收到当日复活次数");
            return;
        }
        ParaConfigRef para1 = ConfigMng.Instance.GetParaRef(501);
        ParaConfigRef para2 = ConfigMng.Instance.GetParaRef(502);
        if(para1 == null || para2 == null) {
            Debug.LogError("找不到id为：501或502的常量配置，策划：张明");
            return;
        }
        // The price grows linearly with RebornTimes: if param 501 were 10 and 502 were 5, a count
        // of 2 gives 10 + 5 * 2 = 20; the cast drops any fractional part.
        int cost = (int)(para1.val + para2.val * GameCenter.rebornMng.RebornTimes);
        if(costObj != null) {
            costObj.gameObject.SetActive(true);
        }
        if(costNumLab != null) {
            costNumLab.text = "[b]" + cost.ToString();
        }
        if(leftTimesLab != null) {
            leftTimesLab.text = "[b]" + GameCenter.rebornMng.RebornTimes.ToString();
        }

        int bindDiamond = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.BindDiamond);
        int diamond = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond);
        // Both diamond kinds are summed, so 8 bound plus 12 normal covers a price of 20, and 8
        // plus 11 does not.
        if(bindDiamond + diamond < cost) {
            isEnough = false;
            if(rebornBtn != null) {
                rebornBtn.isEnabled = false;
            }
        }
        else {
            isEnough = true;
            if(rebornBtn != null) {
                rebornBtn.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// 点击复活
    /// </summary>
    protected void ClickReborn(GameObject _go) {
        if(!isEnough) {
            GameCenter.messageMng.AddClientMsg(12, 209, false);
            return;
        }
        // Type 3 is the value CloseRebornWnd waits for before it releases this window.
        GameCenter.rebornMng.C2S_AskReborn(3);
    }

    /// <summary>
    /// 点击退出
    /// </summary>
    protected void ClickQuit(GameObject _go) {
        //发退出的友认协议
        GameCenter.messageMng.AddClientMsg(44, delegate (object[] objs) {
            // The quit request is sent only from the confirm callback of message 44; the cancel
            // callback does nothing.
            GameCenter.dungeonMng.C2S_RequestQuitDG();
        }, delegate (object[] objs) { });
    }

    /// <summary>
    /// 关闭复活面板
    /// </summary>
    protected void CloseRebornWnd(int _rebornType) {
        // Any other revive type leaves the window open.
        if(_rebornType == 3) {
            GameCenter.uIMng.ReleaseGUI(GUIType.DUNGEONDEADWND);
        }
    }
}
