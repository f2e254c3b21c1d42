/*
 * Tracks trial challenge data: remaining entry counts keyed by trial id and by dungeon id, the
 * result of an instant sweep, and tutorial-step flags read from the main player's guide value.
 * Init and UnRegist both clear all stored collections and reset the open type to Exp and the
 * difficulty to 0, so CreateNew on an existing instance starts from empty state. The count handler
 * rebuilds both dictionaries and raises OnTrialFarmInfoUpdate. The sweep handler opens the sweep
 * window, updates the matching trial entry, fills the loot list and then raises
 * OnTrialSweepUpdate. C2S_RequestIntoTrials records the chosen trial and difficulty locally.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

//过关斩将
public class TrialFarmMng
{
    protected int trialsDiff = 0;

    public Action OnTrialFarmInfoUpdate;
    protected TrialsOpenType sweepTrialsID;
    protected int sweepTrialCion;
    protected int sweepTrialExp;
    public Action OnTrialSweepUpdate;
    protected int guide;
    protected int newguide;
    protected TrialsOpenType trialsOpenType = TrialsOpenType.Exp;
    protected FDictionary trialFarmInfoDic = new FDictionary();
    protected FDictionary trialIntoDungeonDic = new FDictionary();
    /// <summary>
    /// Used only to drop duplicate item ids while sweepHorseList is built.
    /// </summary>
    protected FDictionary sweepHorseDic = new FDictionary();
    /// <summary>
    /// Holds the loot of the last sweep in packet order and shares its objects with sweepHorseDic.
    /// </summary>
    public List<TrialFarmInfo> sweepHorseList = new List<TrialFarmInfo>();
    /// <summary>
    /// Maps an id to 1 for each id whose guide bit GetGuide found unset; entries are never removed
    /// here.
    /// </summary>
    protected Dictionary<int, int> clientGuideDic = new Dictionary<int, int>();

    public TrialsOpenType TrialsOpenType
    {
        get { return trialsOpenType; }
        set { trialsOpenType = value; }
    }

    public int TrialsDiff
    {
        get { return trialsDiff; }
        set { trialsDiff = value; }
    }

    public FDictionary TrialFarmInfoDic
    {
        get { return trialFarmInfoDic; }
    }

    public FDictionary TrialIntoDungeonDic
    {
        get { return trialIntoDungeonDic; }
    }

    public TrialsOpenType SweepTrialsID
    {
        get { return sweepTrialsID; }
        set { sweepTrialsID = value; }
    }

    public int SweepTrialCion
    {
        get { return sweepTrialCion; }
        set { sweepTrialCion = value; }
    }

    public int SweepTrialExp
    {
        get { return sweepTrialExp; }
        set { sweepTrialExp = value; }
    }

    public Dictionary<int, int> ClientGuideDic
    {
        get { return clientGuideDic; }
    }

    public int Guide
    {
        set { guide = value; }
        get { return guide; }
    }
    public int NewGuide
    {
        set { newguide = value; }
        get { return newguide; }
    }
    /// <summary>
    /// Reads bit _id + 1 of the player's guide step. Because + binds tighter than &gt;&gt;, both
    /// shifts move by _id + 1. With GuideStep 6 (binary 110) and _id 2, newguide = 6 &gt;&gt; 3 = 0
    /// and guide = 0 % 2 = 0, so clientGuideDic[2] becomes 1. With _id 0, guide = (6 &gt;&gt; 1) %
    /// 2 = 1 and nothing is recorded. Both fields are overwritten on every call.
    /// </summary>
    public void GetGuide(int _id)
    {
        guide = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        newguide = guide >> (_id + 1);
        guide = (guide >> _id + 1) % 2;
        if (guide == 0)
        {
            clientGuideDic[_id] = 1;
        }
    }

    public TrialFarmInfo GetTrialFarmInfoById(int _id)
    {
        if (trialFarmInfoDic.ContainsKey(_id))
        {
            return trialFarmInfoDic[_id] as TrialFarmInfo;
        }
        return null;
    }

    public TrialFarmInfo GetTrialDungeonByID(int _dungeon)
    {
        if (trialIntoDungeonDic.ContainsKey(_dungeon))
        {
            return trialIntoDungeonDic[_dungeon] as TrialFarmInfo;
        }
        return null;
    }

    public static TrialFarmMng CreateNew()
    {
        if (GameCenter.trialFarmMng == null)
        {
            TrialFarmMng res = new TrialFarmMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.trialFarmMng.UnRegist();
            GameCenter.trialFarmMng.Init();
            return GameCenter.trialFarmMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xE115, S2C_GotTrialIntoNum);
        MsgHander.Regist(0xE119, S2C_GotTrialAweep);

        trialFarmInfoDic.Clear();
        trialIntoDungeonDic.Clear();
        sweepHorseDic.Clear();
        sweepHorseList.Clear();

        TrialsOpenType = TrialsOpenType.Exp;
        TrialsDiff = 0;
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xE115, S2C_GotTrialIntoNum);
        MsgHander.UnRegist(0xE119, S2C_GotTrialAweep);

        trialFarmInfoDic.Clear();
        trialIntoDungeonDic.Clear();
        sweepHorseDic.Clear();
        sweepHorseList.Clear();

        TrialsOpenType = TrialsOpenType.Exp;
        TrialsDiff = 0;
    }

    protected void S2C_GotTrialIntoNum(Pt _info)//获取剩余挑战次数
    {
        // Both dictionaries are emptied before the cast is checked, so a packet that fails to cast
        // leaves them empty and raises no event.
        trialFarmInfoDic.Clear();
        trialIntoDungeonDic.Clear();

        pt_ret_trials_info_e115 info = _info as pt_ret_trials_info_e115;

        if (info != null)
        {
            int infoCount = info.trials.Count;
            if (infoCount > 0)
            {
                for (int i = 0; i < infoCount; i++)
                {
                    trial_nums ts = info.trials[i] as trial_nums;
                    // If an id repeats in the packet, the first entry is kept and later ones are
                    // ignored.
                    if (!trialFarmInfoDic.ContainsKey((int)ts.trialid))
                    {
                        trialFarmInfoDic[(int)ts.trialid] = new TrialFarmInfo(ts);
                    }
                }
            }

            int infoCount1 = info.copys.Count;
            if (infoCount1 > 0)
            {
                for (int i = 0; i < infoCount1; i++)
                {
                    int32x4 ts = info.copys[i] as int32x4;
                    if (!trialIntoDungeonDic.ContainsKey((int)ts.d1))
                    {
                        trialIntoDungeonDic[(int)ts.d1] = new TrialFarmInfo(ts);
                    }
                }
            }

            if (OnTrialFarmInfoUpdate != null)
            {
                OnTrialFarmInfoUpdate();
            }
        }
    }

    protected void S2C_GotTrialAweep(Pt _info)//返回立即刷新结果
    {
        pt_ret_fast_trials_e119 info = _info as pt_ret_fast_trials_e119;

        // The sweep window is opened first, before the stored sweep data is cleared and refilled,
        // and it opens even when the packet fails to cast.
        GameCenter.uIMng.GenGUI(GUIType.SWEEP, true);

        sweepHorseDic.Clear();
        sweepHorseList.Clear();

        if (info != null)
        {
            // The trial entry is looked up by the packet's copy value in the dictionary keyed by
            // trial id. When it is absent, only a log is written and the reward fields below are
            // still set.
            if (!trialFarmInfoDic.ContainsKey(info.copy))
            {
                UnityEngine.Debug.Log("试炼场列表中找不到ID为" + info.copy + "的对象，修改状态失败!");
            }
            else
            {
                TrialFarmInfo tempInfo = trialFarmInfoDic[info.copy] as TrialFarmInfo;
                if (tempInfo != null)
                {
                    tempInfo.Update(info);
                }
            }

            SweepTrialsID = (TrialsOpenType)info.copy;
            SweepTrialCion = info.coin;
            SweepTrialExp = info.exp;

            int itemCount = info.items.Count;
            if (itemCount > 0)
            {
                for (int i = 0; i < itemCount; i++)
                {
                    item_list item = info.items[i] as item_list;
                    // Items with id 0 are skipped and a repeated id keeps its first entry, so for
                    // ids [5, 0, 5, 7] the list holds 5 and 7.
                    if (!sweepHorseDic.ContainsKey((int)item.item_id) && item.item_id != 0)
                    {
                        sweepHorseDic[(int)item.item_id] = new TrialFarmInfo(item);
                        sweepHorseList.Add(sweepHorseDic[(int)item.item_id] as TrialFarmInfo);
                    }
                }
            }

            if (OnTrialSweepUpdate != null)
            {
                OnTrialSweepUpdate();
            }
        }
    }

    public void C2S_RequestTrialsFreeNum()
    {
        pt_action_d002 info = new pt_action_d002();
        //拿次数
        info.action = 8010;
        NetMsgMng.SendMsg(info);
    }

    public void C2S_RequestIntoTrials(int _trialsID, int _diffID, int _dungeonID, int _typeID)
    {
        // The open type and difficulty are stored locally before sending, because the packet
        // carries only the dungeon and type ids.
        TrialsOpenType = (TrialsOpenType)_trialsID;
        TrialsDiff = _diffID;
        pt_action_two_int_d012 info = new pt_action_two_int_d012();
        info.action = 8011;
        info.data_One = (ulong)_dungeonID;
        info.data_Two = (ulong)_typeID;
        info.seq = NetMsgMng.CreateNewSerializeID();
        NetMsgMng.SendMsg(info);
    }

    public void DoneTrialGuide(int _newguide)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = 2009;
        int curguide = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
        // Sends the current guide step plus _newguide as one value, cast to ulong.
        info.data = (ulong)(curguide + _newguide);
        NetMsgMng.SendMsg(info);
    }
}
