/*
 * The hero and equipment improvement welfare, as far as the HUD needs it: the rewards that can be
 * taken (hero awakening, equipment improvement, fight power improvement), kept from the reward
 * lists the server sends and dropped when one is taken, and the time left of the activity; the
 * password red bag's state and what the player got from one (shown in the red-packet result window).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class CommonHeroEquipMng
{
    /// <summary>
    /// 可领奖励变化
    /// </summary>
    public System.Action HeroEquipGsRedPiontEvent;
    /// <summary>
    /// Hero awakening reward ids whose state was 1 in the last 0xD16A list.
    /// </summary>
    public List<int> HeroAwakeRedPoint = new List<int>();
    /// <summary>
    /// Ids from 0xD16B entries with sort 1 and state 1.
    /// </summary>
    public List<int> EquipImpRedPoint = new List<int>();
    /// <summary>
    /// Ids from 0xD16B entries with sort 2 and state 1.
    /// </summary>
    public List<int> GsImpRedPoint = new List<int>();
    /// <summary>
    /// 有新的口令红包
    /// </summary>
    public System.Action OnNewPasswordRedEvent;
    /// <summary>
    /// 口令红包状态变化
    /// </summary>
    public System.Action OnPasswordRedStateUpdate;
    /// <summary>
    /// NoGet at the start and again after UnRegist; only CanGot makes HasNewPasswordRedBag true.
    /// </summary>
    protected PasswordRedBagState passwordRedState = PasswordRedBagState.NoGet;
    /// <summary>
    /// 领取口令红包的结果
    /// </summary>
    public System.Action OnPasswordRedResultEvent;
    /// <summary>
    /// These three counts are set from the last 0xD1BA message, before OnPasswordRedResultEvent
    /// fires.
    /// </summary>
    public int DiamondNum;
    public int RedBagNum;
    public int RedBagTotalNum;

    /// <summary>
    /// Reusing the held instance calls UnRegist first, which also clears the three id lists and the
    /// red bag state. Init then registers the five handlers again.
    /// </summary>
    public static CommonHeroEquipMng CreateNew()
    {
        if (GameCenter.commonHeroEquipMng == null)
        {
            CommonHeroEquipMng mng = new CommonHeroEquipMng();
            mng.Init();
            return mng;
        }
        GameCenter.commonHeroEquipMng.UnRegist();
        GameCenter.commonHeroEquipMng.Init();
        return GameCenter.commonHeroEquipMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD16A, S2C_GotHeroAwakeRewards);
        MsgHander.Regist(0xD16B, S2C_GotImproveRewards);
        MsgHander.Regist(0xD16C, S2C_GotRewardTaken);
        MsgHander.Regist(0xD197, S2C_PasswordRedState);
        MsgHander.Regist(0xD1BA, S2C_PasswordRedResult);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD16A, S2C_GotHeroAwakeRewards);
        MsgHander.UnRegist(0xD16B, S2C_GotImproveRewards);
        MsgHander.UnRegist(0xD16C, S2C_GotRewardTaken);
        MsgHander.UnRegist(0xD197, S2C_PasswordRedState);
        MsgHander.UnRegist(0xD1BA, S2C_PasswordRedResult);
        passwordRedState = PasswordRedBagState.NoGet;
        HeroAwakeRedPoint.Clear();
        EquipImpRedPoint.Clear();
        GsImpRedPoint.Clear();
    }

    /// <summary>
    /// 活动剩余时间（开服活动期间）
    /// </summary>
    public int ActivitiesTimes
    {
        // 0 while openServiceMng does not exist.
        get { return GameCenter.openServiceMng == null ? 0 : GameCenter.openServiceMng.OpenServiceTimes; }
    }

    protected List<int> RedPointList(uint _sort)
    {
        // Sort 1 maps to the equipment list, 2 to the fight power list, and any other value to the
        // hero awakening list, both when adding and when removing.
        return _sort == 1 ? EquipImpRedPoint : (_sort == 2 ? GsImpRedPoint : HeroAwakeRedPoint);
    }

    protected void S2C_GotHeroAwakeRewards(Pt _pt)
    {
        pt_entourage_star_rewards_d16a pt = _pt as pt_entourage_star_rewards_d16a;
        if (pt == null) return;
        // The list is rebuilt from each message, so a message with an empty list clears every hero
        // red point.
        HeroAwakeRedPoint.Clear();
        for (int i = 0; i < pt.entourage_star_rewards_list.Count; i++)
        {
            if (pt.entourage_star_rewards_list[i].state == 1)
            {
                HeroAwakeRedPoint.Add((int)pt.entourage_star_rewards_list[i].id);
            }
        }
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }

    protected void S2C_GotImproveRewards(Pt _pt)
    {
        pt_equip_rewards_d16b pt = _pt as pt_equip_rewards_d16b;
        if (pt == null) return;
        // Both lists are rebuilt. An entry whose sort is neither 1 nor 2 goes into
        // HeroAwakeRedPoint, which this handler does not clear.
        EquipImpRedPoint.Clear();
        GsImpRedPoint.Clear();
        for (int i = 0; i < pt.equip_rewards_list.Count; i++)
        {
            equip_rewards_list data = pt.equip_rewards_list[i];
            if (data.state == 1)
            {
                RedPointList(data.sort).Add((int)data.id);
            }
        }
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }

    /// <summary>
    /// 有可领的口令红包
    /// </summary>
    public bool HasNewPasswordRedBag
    {
        get { return passwordRedState == PasswordRedBagState.CanGot; }
    }

    protected void S2C_PasswordRedState(Pt _pt)
    {
        pt_password_red_state_d197 pt = _pt as pt_password_red_state_d197;
        if (pt == null) return;
        // This is worked out before the state is overwritten. NoGet followed by CanGot counts as
        // new and raises OnNewPasswordRedEvent; CanGot again, or any other state, raises
        // OnPasswordRedStateUpdate instead.
        bool isNew = !HasNewPasswordRedBag && (PasswordRedBagState)pt.state == PasswordRedBagState.CanGot;
        passwordRedState = (PasswordRedBagState)pt.state;
        if (isNew && OnNewPasswordRedEvent != null)
        {
            OnNewPasswordRedEvent();
        }
        else if (!isNew && OnPasswordRedStateUpdate != null)
        {
            OnPasswordRedStateUpdate();
        }
    }

    protected void S2C_PasswordRedResult(Pt _pt)
    {
        pt_password_red_rewards_d1ba pt = _pt as pt_password_red_rewards_d1ba;
        if (pt == null) return;
        // The counts are stored after the window switch and before the event, so the event's
        // listeners read the new values.
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOXRESULT);
        DiamondNum = (int)pt.diamond;
        RedBagNum = (int)pt.num;
        RedBagTotalNum = (int)pt.total_num;
        if (OnPasswordRedResultEvent != null) OnPasswordRedResultEvent();
    }

    /// <summary>
    /// 领取成功（sort：1装备，2战力，其余英雄觉醒）
    /// </summary>
    protected void S2C_GotRewardTaken(Pt _pt)
    {
        pt_equip_and_entourage_succeed_d16c pt = _pt as pt_equip_and_entourage_succeed_d16c;
        if (pt == null) return;
        // Remove drops the first equal id. An id not in the list changes nothing, yet the event
        // still fires.
        RedPointList(pt.sort).Remove((int)pt.id);
        if (HeroEquipGsRedPiontEvent != null) HeroEquipGsRedPiontEvent();
    }
}
