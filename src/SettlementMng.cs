/*
 * Holds the outcome of the latest dungeon or arena battle for the settlement window to read
 * through plain properties. The dungeon handler records the dungeon type, the result, the coin,
 * exp and damage, and a dictionary of item counts, then raises OnDungeonSettlementUpdate. The
 * arena handler records the rank change and both fighters' details, then raises
 * OnArenaSettlementUpdate. Both handlers bring up the DUNGEONSETTLEMENT window and set
 * NeedStongWnd on a FAIL result. CreateNew either builds an instance or unregisters and
 * re-initialises the one already in GameCenter.
 */
using System.Collections.Generic;
using System;
using LitJson;
using st.net.NetBase;
using UnityEngine;

public class SettlementMng
{
    protected DungeonsType dungeonsType;
    protected SettlementResult dgResult;
    protected bool needStongWnd;
    public Action OnDungeonSettlementUpdate;
    public Action OnDungeonFailUpdate;
    /// <summary>
    /// Maps item id to total count for the last dungeon settlement. It is cleared on each dungeon
    /// result and in UnRegist, but the arena handler never touches it.
    /// </summary>
    protected Dictionary<int, int> dungeonSettlementDic = new Dictionary<int, int>();
    protected int dgSettlementCoin;
    protected int dgSettlementExp;
    protected int dgSettlementDamage;
    public Action OnTrialSettlementUpdate;
    protected int trialSettlementCoin;
    protected int trialSettlementExp;
    protected int agoRank;
    protected int newRank;
    protected int diamond;
    protected int rankUp;
    protected int selfProf;
    protected int selfLev;
    protected string selfName;
    protected int selfFight;
    protected int challedProf;
    protected int challedLev;
    protected string challedName;
    protected int challedFight;
    public Action OnArenaSettlementUpdate;

    /// <summary>
    /// Starts at 1 and is overwritten only when a climb-tower result matches a boxing-club scene
    /// entry; otherwise it keeps its last value.
    /// </summary>
    protected int boxShutNum = 1;

    public SettlementMng()
    {

    }

    public DungeonsType DungeonsType
    {
        get { return dungeonsType; }
        set { dungeonsType = value; }
    }

    public SettlementResult DGResult
    {
        get { return dgResult; }
        set { dgResult = value; }
    }

    /// <summary>
    /// The handlers in this class only ever set it to true, on a FAIL result.
    /// </summary>
    public bool NeedStongWnd
    {
        get { return needStongWnd; }
        set { needStongWnd = value; }
    }

    /// <summary>
    /// Getter only: callers receive the live dictionary, which the next dungeon result clears and
    /// refills.
    /// </summary>
    public Dictionary<int, int> DungeonSettlementDic
    {
        get { return dungeonSettlementDic; }
    }

    public int DGSettlementCoin
    {
        get { return dgSettlementCoin; }
        set { dgSettlementCoin = value; }
    }

    public int DGSettlementExp
    {
        get { return dgSettlementExp; }
        set { dgSettlementExp = value; }
    }

    public int DGSettlementDamage
    {
        get { return dgSettlementDamage; }
        set { dgSettlementDamage = value; }
    }

    public int TrialSettlementCoin
    {
        get { return trialSettlementCoin; }
        set { trialSettlementCoin = value; }
    }

    public int TrialSettlementExp
    {
        get { return trialSettlementExp; }
        set { trialSettlementExp = value; }
    }

    public int AgoRank
    {
        get { return agoRank; }
        set { agoRank = value; }
    }

    public int NewRank
    {
        get { return newRank; }
        set { newRank = value; }
    }

    public int Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }

    public int RankUp
    {
        get { return rankUp; }
        set { rankUp = value; }
    }

    public int SelfProf
    {
        get { return selfProf; }
        set { selfProf = value; }
    }

    public int SelfLev
    {
        get { return selfLev; }
        set { selfLev = value; }
    }

    public string SelfName
    {
        get { return selfName; }
        set { selfName = value; }
    }

    public int SelfFight
    {
        get { return selfFight; }
        set { selfFight = value; }
    }

    public int ChalledProf
    {
        get { return challedProf; }
        set { challedProf = value; }
    }

    public int ChalledLev
    {
        get { return challedLev; }
        set { challedLev = value; }
    }

    public string ChalledName
    {
        get { return challedName; }
        set { challedName = value; }
    }

    public int ChalledFight
    {
        get { return challedFight; }
        set { challedFight = value; }
    }

    public int BoxShutNum
    {
        get { return boxShutNum; }
        set { boxShutNum = value; }
    }

    public static SettlementMng CreateNew()
    {
        if (GameCenter.settlementMng == null)
        {
            var tMng = new SettlementMng();
            tMng.Init();
            return tMng;
        }

        // UnRegist removes both handlers and clears the item dictionary before Init registers them
        // again. All other fields keep their previous values.
        GameCenter.settlementMng.UnRegist();
        GameCenter.settlementMng.Init();
        return GameCenter.settlementMng;
    }

    protected void Init()
    {
        MsgHander.Regist((int)NetMsgId.id_sc_instance_win, S2C_GotDGSettlement);
		MsgHander.Regist((int) NetMsgId.id_sc_arena_result, S2C_GotArenaSettlement);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)NetMsgId.id_sc_instance_win, S2C_GotDGSettlement);
		MsgHander.UnRegist((int) NetMsgId.id_sc_arena_result, S2C_GotArenaSettlement);
        dungeonSettlementDic.Clear();
    }

    protected void S2C_GotDGSettlement(Pt _info)
    {
        var info = _info as pt_copy_win_d20e;
        dungeonSettlementDic.Clear();
        // The settlement window is generated before any field is filled. OnDungeonSettlementUpdate
        // fires at the end, so listeners can read the new values at that point.
        GameCenter.uIMng.GenGUI(GUIType.DUNGEONSETTLEMENT, true);

        // The dungeon type is looked up by the player's current scene id. If the table has no
        // entry, an error is logged and the previous DungeonsType stays in place.
        var dungeonsRef = ConfigMng.Instance.GetDungeonSceneTypeRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (dungeonsRef != null)
        {
            DungeonsType = dungeonsRef.dungeonsType;
        }
        else
        {
            Debug.LogError("副本表中找不到id为：" + GameCenter.mainPlayerMng.MainPlayerInfo.SceneID + " 的场景配置");
        }

        if (dungeonsType == DungeonsType.CLIMBTOWER)
        {
            // For climb tower, BoxShutNum takes the id of the boxing-club entry for the same
            // scene.
            var curBoxingClubRef = ConfigMng.Instance.GetBoxingClubSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
            if (curBoxingClubRef != null)
            {
                BoxShutNum = curBoxingClubRef.id;
            }
        }

        DGResult = (SettlementResult)info.winorlose;
        if (DGResult == SettlementResult.FAIL) NeedStongWnd = true;
        if (info != null)
        {
            DGSettlementCoin = info.coin;
            DGSettlementExp = info.exp;
            DGSettlementDamage = info.damage;
            // totalcoin and totalexp go into the trial fields, while coin, exp and damage go into
            // the dungeon fields.
            TrialSettlementCoin = info.totalcoin;
            TrialSettlementExp = info.totalexp;
            int listCount = info.items.Count;
            if (listCount > 0)
            {
                for (int i = 0; i < listCount; i++)
                {
                    var item = info.items[i];
                    // Entries with the same id are summed: (id 7, num 2) and (id 7, num 3) give
                    // dungeonSettlementDic[7] = 5.
                    if (!dungeonSettlementDic.ContainsKey((int)item.item_id))
                    {
                        dungeonSettlementDic.Add((int)item.item_id, (int)item.item_num);
                    }
                    else
                    {
                        dungeonSettlementDic[(int) item.item_id] += (int) item.item_num;
                    }
                }
            }
            //发出结算信息更新事件通知
            if (OnDungeonSettlementUpdate != null) OnDungeonSettlementUpdate();
        }
    }

    protected void S2C_GotArenaSettlement(Pt _info)
    {
		var info = _info as pt_arena_result_d22e;
        // The window is switched to and DungeonsType is set to ARENA before the packet is read.
        // The result, rank and fighter fields and the event follow only when the packet is a
        // pt_arena_result_d22e.
        GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONSETTLEMENT);
        DungeonsType = DungeonsType.ARENA;
        if (info != null)
        {
            DGResult = (SettlementResult)info.result;
            if (DGResult == SettlementResult.FAIL) NeedStongWnd = true;
            // curr_rank is stored as AgoRank, to_rank as NewRank, and up_rank as RankUp.
            AgoRank = info.curr_rank;
            NewRank = info.to_rank;
            Diamond = info.diamond;
            RankUp = info.up_rank;
            SelfProf = info.prof;
            SelfLev = info.lev;
            SelfName = info.name;
            SelfFight = info.fighting;
            ChalledProf = info.challed_prof;
            ChalledLev = info.challed_lev;
            ChalledName = info.challed_name;
            ChalledFight = info.challed_fighting;

            if (OnArenaSettlementUpdate != null) OnArenaSettlementUpdate();
        }
    }
}
