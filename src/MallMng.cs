/*
 * The stores: the adventure store, which the server opens until a time it tells
 * (pt_adventure_store_time_d25e); the main screen shows its button while it is open.
 */
using System;
using st.net.NetBase;

public class MallMng
{
    /// <summary>
    /// 冒险商店开放变化
    /// </summary>
    public Action OnAdventureStoreUpdate;

    protected int freshTimes;

    public static MallMng CreateNew()
    {
        if (GameCenter.mallMng == null)
        {
            MallMng res = new MallMng();
            res.Init();
            return res;
        }
        GameCenter.mallMng.UnRegist();
        GameCenter.mallMng.Init();
        return GameCenter.mallMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD25E, S2C_AdventureStoreTime);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD25E, S2C_AdventureStoreTime);
        freshTimes = 0;
    }

    /// <summary>
    /// 冒险商店开放到的服务器时间（秒），0为未开放
    /// </summary>
    public int FreshTimes
    {
        get { return freshTimes; }
        set { freshTimes = value; }
    }

    protected void S2C_AdventureStoreTime(Pt _pt)
    {
        pt_adventure_store_time_d25e pt = _pt as pt_adventure_store_time_d25e;
        if (pt == null) return;
        freshTimes = (int)pt.fresh_time;
        if (OnAdventureStoreUpdate != null)
        {
            OnAdventureStoreUpdate();
        }
    }
}
