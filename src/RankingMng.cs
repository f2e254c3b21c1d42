/*
 * The ranking lists: C2S_RequestRankDate asks for one list (the lists shown so far are cleared, so
 * the ranking tab shows only the one asked for); the answer fills that list and the player's own
 * place on it, then raises the list's event and OnRankListUpdate. The sky-ladder list (Toppk)
 * keeps the rows as they come.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class RankingMng
{
    public List<RankingInfo> worldFightList = new List<RankingInfo>();
    public List<RankingInfo> campFightList = new List<RankingInfo>();
    public List<RankingInfo> campFightThreeList = new List<RankingInfo>();
    public List<RankingInfo> levList = new List<RankingInfo>();
    public List<RankingInfo> entourageFightList = new List<RankingInfo>();
    public List<RankingInfo> wealthList = new List<RankingInfo>();
    public List<RankingInfo> achievementList = new List<RankingInfo>();
    public List<RankingInfo> campHonorList = new List<RankingInfo>();
    public List<RankingInfo> campHonorThreeList = new List<RankingInfo>();
    public List<RankingInfo> militaryHonorList = new List<RankingInfo>();
    public List<RankingInfo> militaryHonorThreeList = new List<RankingInfo>();
    public List<RankingInfo> warriorList = new List<RankingInfo>();
    public List<RankingInfo> knightList = new List<RankingInfo>();
    public List<RankingInfo> mageList = new List<RankingInfo>();
    public List<RankingInfo> arenaList = new List<RankingInfo>();
    public List<RankingInfo> admiredList = new List<RankingInfo>();
    public List<RankingInfo> boxList = new List<RankingInfo>();
    /// <summary>
    /// 巅峰对决排行
    /// </summary>
    public List<ranklist> toppkList = new List<ranklist>();

    public System.Action OnWorldFightUpdate;
    public System.Action OnCampFightUpdate;
    public System.Action OnCampFightThreeUpdate;
    public System.Action OnLevUpdate;
    public System.Action OnEntourageFightUpdate;
    public System.Action OnWealthUpdate;
    public System.Action OnAchievementUpdate;
    public System.Action OnCampHonorUpdate;
    public System.Action OnCampHonorThreeUpdate;
    public System.Action OnMilitaryHonorUpdate;
    public System.Action OnMilitaryHonorThreeUpdate;
    public System.Action OnWarriorUpdate;
    public System.Action OnKnightUpdate;
    public System.Action OnMageUpdate;
    public System.Action OnArenaUpdate;
    public System.Action OnAdmiredUpdate;
    public System.Action OnBoxUpdate;
    public System.Action OnToppkListUpdate;
    /// <summary>
    /// 任一排行榜（巅峰对决除外）更新
    /// </summary>
    public System.Action OnRankListUpdate;

    protected int myRanking;
    /// <summary>
    /// 我在最近收到的排行榜中的名次（0：未上榜）
    /// </summary>
    public int MyRanking { get { return myRanking; } }

    protected Dictionary<RankingDataType, List<RankingInfo>> lists = new Dictionary<RankingDataType, List<RankingInfo>>();

    public static RankingMng CreateNew()
    {
        if (GameCenter.rankingMng == null)
        {
            RankingMng mng = new RankingMng();
            mng.Init();
            return mng;
        }
        GameCenter.rankingMng.UnRegist();
        GameCenter.rankingMng.Init();
        return GameCenter.rankingMng;
    }

    protected void Init()
    {
        lists[RankingDataType.WorldFight] = worldFightList;
        lists[RankingDataType.CampFightTwo] = campFightList;
        lists[RankingDataType.CampFightThree] = campFightThreeList;
        lists[RankingDataType.Lev] = levList;
        lists[RankingDataType.EntourageFight] = entourageFightList;
        lists[RankingDataType.Wealth] = wealthList;
        lists[RankingDataType.Achievement] = achievementList;
        lists[RankingDataType.CampHonorTwo] = campHonorList;
        lists[RankingDataType.CampHonorThree] = campHonorThreeList;
        lists[RankingDataType.MilitaryHonorTwo] = militaryHonorList;
        lists[RankingDataType.MilitaryHonorThree] = militaryHonorThreeList;
        lists[RankingDataType.Warrior] = warriorList;
        lists[RankingDataType.Knight] = knightList;
        lists[RankingDataType.Mage] = mageList;
        lists[RankingDataType.Arena] = arenaList;
        lists[RankingDataType.Admired] = admiredList;
        lists[RankingDataType.Box] = boxList;
        MsgHander.Regist(0xD1B9, S2C_RankList);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD1B9, S2C_RankList);
        ClearLists();
        toppkList.Clear();
        myRanking = 0;
    }

    protected void ClearLists()
    {
        foreach (List<RankingInfo> list in lists.Values)
        {
            list.Clear();
        }
    }

    /// <summary>
    /// 请求排行榜数据
    /// </summary>
    public void C2S_RequestRankDate(RankingDataType _type)
    {
        if (_type != RankingDataType.Toppk)
        {
            ClearLists();
        }
        pt_req_rank_list_d1b8 msg = new pt_req_rank_list_d1b8();
        msg.type = (uint)_type;
        NetMsgMng.SendMsg(msg);
    }

    protected void S2C_RankList(Pt _pt)
    {
        pt_rank_list_d1b9 pt = _pt as pt_rank_list_d1b9;
        if (pt == null) return;
        RankingDataType type = (RankingDataType)pt.type;
        myRanking = (int)pt.my_rank;
        if (type == RankingDataType.Toppk)
        {
            toppkList = pt.ranklist;
            if (OnToppkListUpdate != null) OnToppkListUpdate();
            return;
        }
        List<RankingInfo> list;
        if (!lists.TryGetValue(type, out list)) return;
        list.Clear();
        for (int i = 0; i < pt.ranklist.Count; i++)
        {
            list.Add(new RankingInfo(type, pt.ranklist[i]));
        }
        System.Action update = null;
        switch (type)
        {
            case RankingDataType.WorldFight: update = OnWorldFightUpdate; break;
            case RankingDataType.CampFightTwo: update = OnCampFightUpdate; break;
            case RankingDataType.CampFightThree: update = OnCampFightThreeUpdate; break;
            case RankingDataType.Lev: update = OnLevUpdate; break;
            case RankingDataType.EntourageFight: update = OnEntourageFightUpdate; break;
            case RankingDataType.Wealth: update = OnWealthUpdate; break;
            case RankingDataType.Achievement: update = OnAchievementUpdate; break;
            case RankingDataType.CampHonorTwo: update = OnCampHonorUpdate; break;
            case RankingDataType.CampHonorThree: update = OnCampHonorThreeUpdate; break;
            case RankingDataType.MilitaryHonorTwo: update = OnMilitaryHonorUpdate; break;
            case RankingDataType.MilitaryHonorThree: update = OnMilitaryHonorThreeUpdate; break;
            case RankingDataType.Warrior: update = OnWarriorUpdate; break;
            case RankingDataType.Knight: update = OnKnightUpdate; break;
            case RankingDataType.Mage: update = OnMageUpdate; break;
            case RankingDataType.Arena: update = OnArenaUpdate; break;
            case RankingDataType.Admired: update = OnAdmiredUpdate; break;
            case RankingDataType.Box: update = OnBoxUpdate; break;
        }
        if (update != null) update();
        if (OnRankListUpdate != null) OnRankListUpdate();
    }
}
