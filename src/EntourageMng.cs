/*
 * The player's heroes (entourages) by kind (Entourage config id): each hero the server reports in
 * full (pt_entourage_info_d011) and its star changes (pt_entourage_star_d167), told by the hero's
 * OnStateUpdata and, for stars, OnEntourageEvent with the new count; the requests to activate a
 * hero, ask for one, send it to fight or call it back, and to raise a fetter. A card clicked in a
 * hero window is told by OnClickEntourageUI.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class EntourageMng
{
    public System.Action<int> OnEntourageEvent;
    /// <summary>
    /// 点击了英雄卡片
    /// </summary>
    public System.Action<EntourageRef> OnClickEntourageUI;
    /// <summary>
    /// 英雄（出战切换）冷却结束的时间（Time.time，秒）
    /// </summary>
    public int EntourageCD;
    public int FightCD;

    protected FDictionary entourageDic = new FDictionary();
    public FDictionary EntourageDic
    {
        get { return entourageDic; }
    }

    protected Dictionary<int, SoulLinkInfo> soulLinkDic = new Dictionary<int, SoulLinkInfo>();
    /// <summary>
    /// 灵魂链接（链接位→链接的英雄）
    /// </summary>
    public Dictionary<int, SoulLinkInfo> SoulLinkDic
    {
        get { return soulLinkDic; }
    }

    public int CurActiveEntourageNum
    {
        get
        {
            int num = 0;
            foreach (EntourageInfo info in entourageDic.Values)
            {
                if (info.IsActive) num++;
            }
            return num;
        }
    }

    public static EntourageMng CreateNew()
    {
        if (GameCenter.entourageMng == null)
        {
            EntourageMng mng = new EntourageMng();
            mng.Init();
            return mng;
        }
        GameCenter.entourageMng.UnRegist();
        GameCenter.entourageMng.Init();
        return GameCenter.entourageMng;
    }

    protected void Init()
    {
        entourageDic.Clear();
        MsgHander.Regist(0xD011, S2C_EntourageInfo);
        MsgHander.Regist(0xD167, S2C_EntourageStar);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD011, S2C_EntourageInfo);
        MsgHander.UnRegist(0xD167, S2C_EntourageStar);
    }

    /// <summary>
    /// 英雄_id，没有时为null
    /// </summary>
    public EntourageInfo GetEntourageInfoById(int _id)
    {
        return entourageDic[_id] as EntourageInfo;
    }

    public void C2S_Entourage(int _id, EntourageActionType _action)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)_action;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_EntourageAllList(EntourageActionType _action)
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)_action;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 升级羁绊_fetterID（filiation）
    /// </summary>
    public void C2S_FetterUp(int _fetterID)
    {
        C2S_Entourage(_fetterID, EntourageActionType.FETTERUP);
    }

    protected void S2C_EntourageInfo(Pt _pt)
    {
        pt_entourage_info_d011 pt = _pt as pt_entourage_info_d011;
        if (pt == null) return;
        EntourageInfo info = GetEntourageInfoById((int)pt.eType);
        if (info == null)
        {
            entourageDic[(int)pt.eType] = new EntourageInfo(pt);
        }
        else
        {
            info.Update(pt);
        }
    }

    /// <summary>
    /// 英雄（uid为其种类）的星数
    /// </summary>
    protected void S2C_EntourageStar(Pt _pt)
    {
        pt_entourage_star_d167 pt = _pt as pt_entourage_star_d167;
        if (pt != null)
        {
            EntourageInfo info = GetEntourageInfoById((int)pt.uid);
            if (info == null) return;
            info.UpdateStar((int)pt.star);
            if (OnEntourageEvent != null)
            {
                OnEntourageEvent(info.CurStarNum);
            }
        }
    }
}
