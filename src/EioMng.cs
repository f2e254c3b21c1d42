/**
* @class EioMng
* @brief EioMng. 
* Eio管理类
**/
public class EioMng
{
    /// <summary>
    /// Whole hours and leftover minutes of offline time, derived in S2C_NeedInfo from seconds.
    /// </summary>
    protected int timeHour;
    protected int timeMinute;
    protected int curExp;
    /// <summary>
    /// Lets C2S_NeedExp send only one request per registration; UnRegiest sets it back to true so
    /// the next Regiest can request again.
    /// </summary>
    protected bool isFirstTime = true;
    /// <summary>
    /// Offline-experience VIP bonus as a rounded percentage.
    /// </summary>
    protected float vipPlus;
    public System.Action InitEioUI;
    public System.Action TypeOfGetExp;
    public float VipPlus
    {
        get { return vipPlus; }
        set { vipPlus = value; }
    }
    public int CurExp
    {
        get { return curExp; }
    }
    public int TimeHour
    {
        get
        {
            return timeHour;
        }
        set
        {
            timeHour = value;
        }
    }
    public int TimeMinute
    {
        get
        {
            return timeMinute;
        }
        set
        {
            timeMinute = value;
        }
    }




    /// <summary>
    /// Reuses an existing GameCenter.eioMng by unregistering it first, which also resets
    /// isFirstTime and avoids double subscriptions.
    /// </summary>
    public static EioMng CreateNew()
    {
        if (GameCenter.eioMng == null)
        {
            EioMng eio = new EioMng();
            eio.Regiest();
            return eio;
        }
        else
        {
            GameCenter.eioMng.UnRegiest();
            GameCenter.eioMng.Regiest();
            return GameCenter.eioMng;
        }
    }
    void Regiest()
    {
        MsgHander.Regist(0xD158, S2C_NeedInfo);
        MsgHander.Regist(0xD159, S2C_GetExp);
        // This subscription must be undone in UnRegiest, or the handler would be added again on
        // each reuse.
        GameCenter.sceneMng.SceneStateChange += OnSceneStateChange;
    }

    void UnRegiest()
    {
        MsgHander.UnRegist(0xD158, S2C_NeedInfo);
        MsgHander.UnRegist(0xD159, S2C_GetExp);
        GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
        isFirstTime = true;
    }

    /// <summary>
    /// 进入场景后请求离线经验（只请求一次）
    /// </summary>
    void OnSceneStateChange(bool _loaded)
    {
        // Every loaded scene calls C2S_NeedExp, but isFirstTime lets only the first call send a
        // request.
        if (_loaded)
        {
            C2S_NeedExp();
        }
    }

    private void S2C_NeedInfo(st.net.NetBase.Pt _pt)
    {
        pt_off_line_exp_d158 pt = _pt as pt_off_line_exp_d158;
        if (pt == null)
        {
            UnityEngine.Debug.LogError("协议有问题，找刘强");
            return;
        }
        // Acts only on strictly more than 3600 seconds offline. For 7380 seconds, hours are
        // 7380/3600 = 2 and minutes are (7380%3600)/60 = 180/60 = 3.
        if (pt.off_line_time > 3600)
        {
            // The window opens before the player and VIP checks, so a failed check leaves it open
            // without InitEioUI firing.
            GameCenter.uIMng.SwitchToUI(GUIType.EIO);
            curExp = pt.off_line_exp;
            timeHour = pt.off_line_time / 3600;
            timeMinute = (pt.off_line_time % 3600) / 60;
            curExp = pt.off_line_exp;

            if (GameCenter.mainPlayerMng.MainPlayerInfo == null)
            {
                UnityEngine.Debug.LogError("玩家数据有问题，找孙磊");
                return;
            }
            if (ConfigMng.Instance.GetVipRef((int)GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel) == null)
            {
                UnityEngine.Debug.LogError("Vip配置表有问题，找周涛");
                return;
            }
            // Converts the expOffline multiplier to a percentage; for example, 1.5 gives (1.5 - 1)
            // * 100 = 50.
            vipPlus = UnityEngine.Mathf.RoundToInt((ConfigMng.Instance.GetVipRef((int)GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel).expOffline - 1) * 100);
            if (InitEioUI != null)
            {
                InitEioUI();
            }
        }
    }
    public void C2S_NeedExp()
    {
        if (isFirstTime)
        {
            NetMsgMng.SendMsg(new pt_action_d002() { action = 1226 });
            isFirstTime = false;
        }
    }
    public void C2S_FreeGet()
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1227, data = 1 });
    }
    public void C2S_CoinGet()
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo == null)
        {
            UnityEngine.Debug.LogError("玩家数据有问题，找孙磊");
            return;
        }
        // Gold must cover the offline hours times the value of parameter 814; for example, 3 hours
        // at 100 requires 300. When it does not, client message 12 is shown with the name of item
        // id 1.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= GameCenter.eioMng.TimeHour * ConfigMng.Instance.GetParaRef(814).val)
        {
            NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1227, data = 2 });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, new string[] { new EquipmentInfo(1, EquipmentBelongTo.PREVIEW).ItemName });
        }
    }
    public void C2S_DionGet()
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo == null)
        {
            UnityEngine.Debug.LogError("玩家数据有问题，找孙磊");
            return;
        }
        if (ConfigMng.Instance.GetParaRef(815) == null)
        {
            UnityEngine.Debug.LogError("常量配置表有问题，找何平");
            return;
        }
        // Diamonds and bound diamonds are added together and compared with the hours times the
        // value of parameter 815.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount >= GameCenter.eioMng.TimeHour * ConfigMng.Instance.GetParaRef(815).val)
        {
            NetMsgMng.SendMsg(new pt_action_int_d003() { action = 1227, data = 3 });
        }
        else
        {
            // On a shortfall, confirming message 137 sets EIO as the window to return to and then
            // opens the recharge page.
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] _items)
            {
                InventoryUtility.SetNextWndType(GUIType.EIO, SubGUIType.NONE);
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
            }, delegate(object[] _items)
            {
            });
        }

    }
    private void S2C_GetExp(st.net.NetBase.Pt _pt)
    {
        // The packet content is not read; the handler only notifies listeners.
        if (TypeOfGetExp != null)
        {
            TypeOfGetExp();
        }
    }
}
