/*
 * Keeps the client's view of dungeons: the per-group dungeon records, the list of sweepable
 * dungeons, sweep rewards, chapter reward state, stamina, the dungeon countdown, and the match
 * queues for dungeons, battlefields and a third match sort. Init registers twelve server-message
 * handlers and resets state. Each S2C_ handler overwrites fields from its packet and then fires
 * the matching System.Action, so listeners re-read the public properties. The C2S_ methods only
 * send requests, and their results come back later through the handlers. Match data builds up
 * through the start, success and ready messages and is wiped by the d301 finish message.
 */
using System.Collections.Generic;

/**
* @class DungeonMng
* @brief DungeonMng. 
* 副本管理类
**/
public class DungeonMng
{
    /// <summary>
    /// 每次更新副本信息时触发的事件
    /// </summary>
    public System.Action OnDungeonInfoListUpdate;
    /// <summary>
    /// 重置副本事更新事件
    /// </summary>
    public System.Action OnDungeonResetUpdate;
    /// <summary>
    /// 副本扫荡信息列表
    /// </summary>
    public List<EquipmentInfo> dungeonSweepList = new List<EquipmentInfo>();
    /// <summary>
    /// Dungeon id most recently passed to C2S_RequestSingleIntoDG or C2S_RequestDgSweep; Init and
    /// UnRegist reset it to 0.
    /// </summary>
    protected int curDungeonSweepID;
    /// <summary>
    /// 副本扫荡更新事件
    /// </summary>
    public System.Action OnDungeonSweepUpdate;
    /// <summary>
    /// 副本章节领取奖励更新事件
    /// </summary>
    public System.Action OnChapterRewardUpdate;
    /// <summary>
    /// 已领取奖励列表
    /// </summary>
    public List<int> haveGetRewardList = new List<int>();
    /// <summary>
    /// 副本体力时间更新事件
    /// </summary>
    public System.Action OnPhiscTimeUpdate;
    /// <summary>
    /// Set from the first entry of the passed list in a d206 message; an empty list leaves the
    /// previous value in place.
    /// </summary>
    public int CurPassId;
    public DungeonChapter curChooseChapter;
    //副本类型 1为普通 2为噩梦 3为地狱
    public int CurChapterDiff;
    //副本次数
    public int dungenTimes;
    //当前体力
    public int CurPhiscTime;
    /// <summary>
    /// Scene of the dungeon last requested through C2S_RequestSingleIntoDG, read from config.
    /// UnRegist zeroes it but Init does not, so it survives a first-time Init unchanged.
    /// </summary>
    public int dungenSceneId;
    //是否进入副本状态
    public bool isDungenScene;
    //是否副本任务进入
    public bool isGoDungenFormTask;
    /// <summary>
    /// 副本结束剩余时间
    /// </summary>
    protected int dungeonTime = -1;
    /// <summary>
    /// 对应剩余时间的更新事件
    /// </summary>
    public System.Action OnDungeonTimeUpdate;
    /// <summary>
    /// 副本结束的时间戳
    /// </summary>
    protected int synchroTime;
    /// <summary>
    /// Wave count copied from the d224 message before OnExpTrialWaveUpdate fires.
    /// </summary>
    protected int expTrialWave;
    /// <summary>
    /// 对应剩余波数的更新事件：经验试炼
    /// </summary>
    public System.Action OnExpTrialWaveUpdate;

    /// <summary>
    /// Maps a dungeon group id to the dungeon id being matched in it. Only the first dungeon id per
    /// group is stored, because the add is guarded by ContainsKey. IsDungeonMatch treats any entry
    /// as an active dungeon match.
    /// </summary>
    protected Dictionary<int, int> dgMatchIDDic = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by member name, with DungeonInfo values built from match_succ_list entries; filled on
    /// a dungeon match success and emptied only by d301 or a reset.
    /// </summary>
    protected FDictionary dgMatchPlayerDic = new FDictionary();
    /// <summary>
    /// 匹配时的副本组id
    /// </summary>
    protected int matchDGGroupID;
    /// <summary>
    /// 匹配时的副本id
    /// </summary>
    protected int diffID;
    /// <summary>
    /// 有匹配的时候触发
    /// </summary>
    public System.Action OnDungeonMatchUpdate;
    /// <summary>
    /// 匹配成功的副本id
    /// </summary>
    protected int matchSuccGroupID;
    /// <summary>
    /// 匹配成功时触发的事件
    /// </summary>
    public System.Action OnDGMatchPlayerUpdate;
    /// <summary>
    /// 中断匹配时触发的事件
    /// </summary>
    public System.Action OnStoptMatchUpdate;
    /// <summary>
    /// 匹配成功 玩家点击取消后触发的事件
    /// </summary>
    public System.Action OnMatchReadyCancleUpdate;
    /// <summary>
    /// Name from the latest d219 ready message; matchReadySuccList holds every distinct ready name
    /// until a cancel or finish clears it.
    /// </summary>
    protected string matchReadySuccName;
    protected List<string> matchReadySuccList = new List<string>();
    /// <summary>
    /// 匹配成功 每有玩家准备触发的事件
    /// </summary>
    public System.Action OnMatchReadySuccUpdate;
    /// <summary>
    /// 匹配成功后  当5人全部匹配好时
    /// 或者匹配成功  一分钟内没有准备
    /// 清除匹配缓存 触发的事件
    /// </summary>
    public System.Action OnClearMatchInfoEvent;

    /// <summary>
    /// Ids of battlefield queues started by sort-2 d217 messages, without duplicates; matchBattleID
    /// is the latest id and goes back to 0 on cancel or finish.
    /// </summary>
    protected List<int> matchBattleIDList = new List<int>();
    protected int matchBattleID;
    /// <summary>
    /// 开始战场匹配时触发的事件
    /// </summary>
    public System.Action OnSuccMatchBattleUpdate;
    /// <summary>
    /// 取消战场匹配时触发的事件
    /// </summary>
    public System.Action OnCancleBattleMatchUpdate;

    /// <summary>
    /// 匹配成功 可进战场提示
    /// </summary>
    public System.Action OnBattleSureInfoUpdate;

    /// <summary>
    /// Starts at 1 and is reset to 1; SetDungeonGroupID replaces it only when the config lookup
    /// succeeds.
    /// </summary>
    protected int curDungeonGroupID = 1;
    /// <summary>
    /// Set by S2C_MatchSucc when a LoadingWnd exists, instead of switching to DUNGEONREADY right
    /// away. Nothing in this class clears it, and Init does not reset it.
    /// </summary>
    protected bool isNeedOpenDungeonReady = false;
    public bool IsNeedOpenDungeonReady
    {
        set { isNeedOpenDungeonReady = value; }
        get { return isNeedOpenDungeonReady; }
    }
    /// <summary>
    /// Same deferral flag for the BATTLESURE window on a sort-2 match success.
    /// </summary>
    protected bool isNeedOpenBattleReady = false;
    public bool IsNeedOpenBattleReady
    {
        set { isNeedOpenBattleReady = value; }
        get { return isNeedOpenBattleReady; }
    }
    /// <summary>
    /// Same deferral flag for the TOPPKSURE window on a sort-3 match success.
    /// </summary>
    protected bool isNeedOpenToppkReady = false;
    public bool IsNeedOpenToppkReady
    {
        set { isNeedOpenToppkReady = value; }
        get { return isNeedOpenToppkReady; }
    }
    /// <summary>
    /// Returns the live list, so callers see the Clear and refill done by each d206 message.
    /// </summary>
    public List<int> CanSweepDungeonList
    {
        get
        { return canSweepDungeonList; }
    }
    protected List<int> canSweepDungeonList = new List<int>();
    /// <summary>
    /// Dungeon group id to DungeonInfo; rebuilt from scratch on each d206 message and updated in
    /// place by sweep results.
    /// </summary>
    protected FDictionary dungeonInfoDictionary = new FDictionary();
    public int CurDungeonSweepID
    {
        get { return curDungeonSweepID; }
        set { curDungeonSweepID = value; }
    }

    /// <summary>
    /// -1 is the initial value, and C2S_RequestQuitDG sets it back to -1 before sending the quit
    /// request.
    /// </summary>
    public int DungeonTime
    {
        get { return dungeonTime; }
        set { dungeonTime = value; }
    }

    /// <summary>
    /// Absolute end time, computed as remaining length plus the main player's current time; for
    /// example, 300 remaining at CurTime 1000 gives 1300.
    /// </summary>
    public int SynchroTime
    {
        get { return synchroTime; }
        set { synchroTime = value; }
    }
    public int ExpTrialWave
    {
        get { return expTrialWave; }
        set { expTrialWave = value; }
    }
    public int MatchDGGroupID
    {
        get { return matchDGGroupID; }
        set { matchDGGroupID = value; }
    }
    public int DiffID
    {
        get { return diffID; }
        set { diffID = value; }
    }
    /// <summary>
    /// Exposes the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<int, int> DGMatchIDDic
    {
        get { return dgMatchIDDic; }
    }
    public FDictionary DGMatchPlayerDic
    {
        get { return dgMatchPlayerDic; }
    }
    public int MatchSuccGroupID
    {
        get { return matchSuccGroupID; }
        set { matchSuccGroupID = value; }
    }
    public string MatchReadySuccName
    {
        get { return matchReadySuccName; }
        set { matchReadySuccName = value; }
    }
    public List<string> MatchReadySuccList
    {
        get { return matchReadySuccList; }
    }
    public int MatchBattleID
    {
        get { return matchBattleID; }
        set { matchBattleID = value; }
    }
    public List<int> MatchBattleIDList
    {
        get { return matchBattleIDList; }
    }
    /// <summary>
    /// Reuses an existing GameCenter.dungeonMng by unregistering it before Init, so its handlers
    /// are never registered twice. Only a brand-new instance is returned without touching
    /// GameCenter.
    /// </summary>
    public static DungeonMng CreateNew()
    {
        if (GameCenter.dungeonMng == null)
        {
            DungeonMng dng = new DungeonMng();
            dng.Init();
            return dng;
        }
        else
        {
            GameCenter.dungeonMng.UnRegist();
            GameCenter.dungeonMng.Init();
            return GameCenter.dungeonMng;
        }
    }
    /// <summary>
    /// 根据副本ID获取副本数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public DungeonInfo GetDungeonInfoById(int _id)
    {
        // Returns null both for an unknown id and for a stored value that is not a DungeonInfo,
        // because of the as cast.
        if (dungeonInfoDictionary.ContainsKey(_id))
        {
            return dungeonInfoDictionary[_id] as DungeonInfo;
        }
        return null;
    }
    /// <summary>
    /// Must run once per lifetime of the handlers, paired with UnRegist. It leaves CurChapterDiff
    /// and dungenSceneId as they are; UnRegist is what zeroes those two.
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(0xD206, S2C_GotDGFreeNum);
        MsgHander.Regist(0xD217, S2C_StartMatch);
        MsgHander.Regist(0xD215, S2C_StoptMatch);
        MsgHander.Regist(0xD218, S2C_MatchSucc);
        MsgHander.Regist(0xD216, S2C_MatchReadyCancle);
        MsgHander.Regist(0xD219, S2C_MatchReadySucc);
        MsgHander.Regist(0xD301, S2C_MatchFinishClearCaches);
        MsgHander.Regist(0xD223, S2C_GotDGTime);
        MsgHander.Regist(0xD224, S2C_GotExpTrialWaveNum);
        MsgHander.Regist(0xE127, S2C_GotDungeonSweepReward);
        MsgHander.Regist(0xD411, S2C_GotRewardState);
        MsgHander.Regist(0xD412, S2C_GetPhysicalTimes);
        curDungeonGroupID = 1;
        CurDungeonSweepID = 0;
        matchBattleID = 0;
        matchBattleIDList.Clear();
        // Both match ids reset to -10 instead of 0 until a match message assigns them.
        matchDGGroupID = -10;
        diffID = -10;
        dungeonInfoDictionary.Clear();
        dgMatchIDDic.Clear();
        dgMatchPlayerDic.Clear();
        matchReadySuccList.Clear();
        canSweepDungeonList.Clear();
        dungeonSweepList.Clear();
    }
    /// <summary>
    /// Removes the same delegates Init added, then clears the same state Init does, plus
    /// CurChapterDiff and dungenSceneId.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD206, S2C_GotDGFreeNum);
        MsgHander.UnRegist(0xD217, S2C_StartMatch);
        MsgHander.UnRegist(0xD215, S2C_StoptMatch);
        MsgHander.UnRegist(0xD218, S2C_MatchSucc);
        MsgHander.UnRegist(0xD216, S2C_MatchReadyCancle);
        MsgHander.UnRegist(0xD219, S2C_MatchReadySucc);
        MsgHander.UnRegist(0xD301, S2C_MatchFinishClearCaches);
        MsgHander.UnRegist(0xD223, S2C_GotDGTime);
        MsgHander.UnRegist(0xD224, S2C_GotExpTrialWaveNum);
        MsgHander.UnRegist(0xE127, S2C_GotDungeonSweepReward);
        MsgHander.UnRegist(0xD411, S2C_GotRewardState);
        MsgHander.UnRegist(0xD412, S2C_GetPhysicalTimes);
        dungeonInfoDictionary.Clear();
        dgMatchIDDic.Clear();
        dgMatchPlayerDic.Clear();
        matchReadySuccList.Clear();
        canSweepDungeonList.Clear();
        dungeonSweepList.Clear();
        curDungeonGroupID = 1;
        CurDungeonSweepID = 0;
        matchDGGroupID = -10;
        matchBattleIDList.Clear();
        diffID = -10;
        matchBattleID = 0;
        CurChapterDiff = 0;
        dungenSceneId = 0;
    }
    protected void S2C_GotDGFreeNum(st.net.NetBase.Pt _info)
    {
        pt_copy_times_d206 _pt_info = _info as pt_copy_times_d206;
        // The dictionary is emptied before the type check, so a packet of the wrong type still
        // wipes it, and in that case no event fires.
        dungeonInfoDictionary.Clear();
        if (_pt_info != null)
        {
            int _num = _pt_info.copys.Count;
            if (_num > 0)
            {
                for (int i = 0; i < _num; ++i)
                {
                    st.net.NetBase.copy_times copy = _pt_info.copys[i];
                    // If group ids repeat in one message, the first entry wins.
                    if (!dungeonInfoDictionary.ContainsKey((int)copy.group_id))
                    {
                        DungeonInfo dnInfo = new DungeonInfo(copy);
                        dungeonInfoDictionary[(int)copy.group_id] = dnInfo;
                    }
                }
            }
            // The sweepable list is replaced wholesale by the passed ids of the current message.
            canSweepDungeonList.Clear();
            for (int i = 0; i < _pt_info.passed.Count; i++)
            {
                canSweepDungeonList.Add((int)_pt_info.passed[i]);
            }
            if (canSweepDungeonList.Count >= 1)
            {
                CurPassId = canSweepDungeonList[0];
            }
            if (OnDungeonInfoListUpdate != null)
            {
                OnDungeonInfoListUpdate();
            }
        }
    }

    protected void S2C_StartMatch(st.net.NetBase.Pt _info)
    {
        pt_start_match_d217 _pt_info = _info as pt_start_match_d217;
        if (_pt_info != null)
        {
            // sort 1 is a dungeon queue keyed by config group, sort 2 a battlefield queue keyed by
            // raw id, and sort 3 only sets a flag on toppkMng; any other sort value is ignored.
            if (_pt_info.sort == 1)
            {
                DungeonRef dunRef = ConfigMng.Instance.GetDungeonRef((int)_pt_info.id);
                if (dunRef != null)
                {
                    matchDGGroupID = dunRef.dugnengroupID;
                    diffID = (int)_pt_info.id;
                    // diffID and matchDGGroupID always take the new values, but the dictionary
                    // keeps the first dungeon id recorded for the group.
                    if (!dgMatchIDDic.ContainsKey(matchDGGroupID))
                    {
                        dgMatchIDDic.Add(matchDGGroupID, diffID);
                    }
                    if (OnDungeonMatchUpdate != null)
                    {
                        OnDungeonMatchUpdate();
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError("副本表中找不到id为：" + _pt_info.id + " 的配置，请找策划人员陈小川配置。");
                }
            }
            else if (_pt_info.sort == 2)
            {
                // Battle ids are deduplicated in the list, while matchBattleID always holds the
                // latest one.
                matchBattleID = (int)_pt_info.id;
                if (!matchBattleIDList.Contains(matchBattleID))
                {
                    matchBattleIDList.Add(matchBattleID);
                }
                if (OnSuccMatchBattleUpdate != null)
                {
                    OnSuccMatchBattleUpdate();
                }
            }
            else if (_pt_info.sort == 3)
            {
                GameCenter.toppkMng.isMatchToppk = true;
            }
        }
    }
    protected void S2C_StoptMatch(st.net.NetBase.Pt _info)
    {
        pt_stop_match_d215 _pt_info = _info as pt_stop_match_d215;
        if (_pt_info != null)
        {
            if (_pt_info.sort == 1)
            {
                DungeonRef dunRef = ConfigMng.Instance.GetDungeonRef((int)_pt_info.id);
                if (dunRef != null)
                {
                    matchDGGroupID = dunRef.dugnengroupID;
                }
                else
                {
                    UnityEngine.Debug.LogError("副本表中找不到id为：" + _pt_info.id + " 的配置，请找策划人员陈小川配置。");
                }
                // The removal key is matchDGGroupID as it stands after the lookup; on a failed
                // lookup it keeps its earlier value.
                if (dgMatchIDDic.ContainsKey(matchDGGroupID))
                {
                    dgMatchIDDic.Remove(matchDGGroupID);
                }
                if (OnStoptMatchUpdate != null)
                {
                    OnStoptMatchUpdate();
                }
            }
            else if (_pt_info.sort == 2)
            {
                // The id is used only to find the list entry to remove, and matchBattleID is then
                // reset to 0 whether or not the id was present.
                matchBattleID = (int)_pt_info.id;
                if (matchBattleIDList.Contains(matchBattleID))
                {
                    matchBattleIDList.Remove(matchBattleID);
                }
                matchBattleID = 0;
                if (OnCancleBattleMatchUpdate != null)
                {
                    OnCancleBattleMatchUpdate();
                }
            }
            else if (_pt_info.sort == 3)
            {
                GameCenter.toppkMng.isMatchToppk = false;
            }
        }
    }
    protected void S2C_MatchSucc(st.net.NetBase.Pt _info)
    {
        pt_match_succ_d218 _pt_info = _info as pt_match_succ_d218;
        // The main player is stopped before the type and sort checks, so this happens for every
        // d218 packet.
        GameCenter.curMainPlayer.GoNormal();
        GameCenter.curMainPlayer.StopForCheckMsg();
        if (_pt_info != null)
        {
            if (_pt_info.sort == 1)
            {
                // While a loading window is present, the ready window is not opened; the flag
                // records the deferral instead.
                if (GameCenter.uIMng.GetGui<LoadingWnd>(string.Empty) == null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONREADY);
                }
                else
                {
                    IsNeedOpenDungeonReady = true;
                }
                int _num = _pt_info.memebers.Count;
                DungeonRef dunRef = ConfigMng.Instance.GetDungeonRef((int)_pt_info.id);
                if (dunRef != null)
                {
                    matchSuccGroupID = dunRef.dugnengroupID;
                }
                else
                {
                    UnityEngine.Debug.LogError("副本表中找不到id为：" + _pt_info.id + " 的配置，请找策划人员陈小川配置。");
                }
                // Members are deduplicated by name, and existing entries are kept rather than
                // replaced, so names from an earlier match stay until d301 clears the dictionary.
                if (_num > 0)
                {
                    for (int i = 0; i < _num; ++i)
                    {
                        st.net.NetBase.match_succ_list copy = _pt_info.memebers[i];
                        if (!dgMatchPlayerDic.ContainsKey(copy.name))
                        {
                            DungeonInfo dnInfo = new DungeonInfo(copy);
                            dgMatchPlayerDic[copy.name] = dnInfo;
                        }
                    }
                }
                // Fires even if the config lookup failed and matchSuccGroupID kept its previous
                // value.
                if (OnDGMatchPlayerUpdate != null)
                {
                    OnDGMatchPlayerUpdate();
                }
            }
            else if (_pt_info.sort == 2)
            {
                if (GameCenter.uIMng.GetGui<LoadingWnd>(string.Empty) == null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.BATTLESURE);
                }
                else
                {
                    IsNeedOpenBattleReady = true;
                }
                if (OnBattleSureInfoUpdate != null)
                {
                    OnBattleSureInfoUpdate();
                }
            }
            else if (_pt_info.sort == 3)
            {
                // The sort-3 match flag is cleared on success just as on stop, before the confirm
                // window is handled.
                GameCenter.toppkMng.isMatchToppk = false;
                if (GameCenter.uIMng.GetGui<LoadingWnd>(string.Empty) == null)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.TOPPKSURE);
                }
                else
                {
                    IsNeedOpenToppkReady = true;
                }
            }
        }
    }
    protected void S2C_MatchReadyCancle(st.net.NetBase.Pt _info)
    {
        pt_match_ready_cancel_d216 _pt_info = _info as pt_match_ready_cancel_d216;
        if (_pt_info != null)
        {
            // A ready cancel closes the ready window and forgets who was ready, but leaves
            // dgMatchIDDic and dgMatchPlayerDic intact.
            GameCenter.uIMng.ReleaseGUI(GUIType.DUNGEONREADY);
            matchReadySuccList.Clear();
            if (OnMatchReadyCancleUpdate != null)
            {
                OnMatchReadyCancleUpdate();
            }
        }
    }
    protected void S2C_MatchReadySucc(st.net.NetBase.Pt _info)
    {
        pt_submit_ready_d219 _pt_info = _info as pt_submit_ready_d219;
        if (_pt_info != null)
        {
            MatchReadySuccName = _pt_info.name;
            // A player reported ready twice is listed once, but OnMatchReadySuccUpdate fires each
            // time.
            if (!matchReadySuccList.Contains(MatchReadySuccName))
            {
                matchReadySuccList.Add(MatchReadySuccName);
            }
            if (OnMatchReadySuccUpdate != null)
            {
                OnMatchReadySuccUpdate();
            }
        }
    }
    protected void S2C_MatchFinishClearCaches(st.net.NetBase.Pt _info)
    {
        pt_match_finish_d301 _pt_info = _info as pt_match_finish_d301;
        if (_pt_info != null)
        {
            // Clears every match cache and both battle fields; matchDGGroupID, diffID and
            // matchSuccGroupID keep their last values.
            dgMatchIDDic.Clear();
            dgMatchPlayerDic.Clear();
            matchReadySuccList.Clear();
            matchBattleID = 0;
            matchBattleIDList.Clear();
            if (OnClearMatchInfoEvent != null)
            {
                OnClearMatchInfoEvent();
            }
        }
    }
    protected void S2C_GotDGTime(st.net.NetBase.Pt _info)
    {
        pt_copy_exist_time_d223 _pt_info = _info as pt_copy_exist_time_d223;
        if (_pt_info != null)
        {
            DungeonTime = _pt_info.time_len;
            // Converts the relative length into an absolute end time using the main player's
            // clock; see SynchroTime for a worked value.
            SynchroTime = DungeonTime + GameCenter.mainPlayerMng.CurTime;
            if (OnDungeonTimeUpdate != null)
            {
                OnDungeonTimeUpdate();
            }
        }
    }
    protected void S2C_GotExpTrialWaveNum(st.net.NetBase.Pt _info)
    {
        pt_crowd_num_d224 _pt_info = _info as pt_crowd_num_d224;
        if (_pt_info != null)
        {
            ExpTrialWave = _pt_info.num;
            if (OnExpTrialWaveUpdate != null)
            {
                OnExpTrialWaveUpdate();
            }
        }
    }
    protected void S2C_GotDungeonSweepReward(st.net.NetBase.Pt _info)
    {
        pt_ret_fast_copy_e127 _pt_info = _info as pt_ret_fast_copy_e127;
        // The previous rewards are dropped before the type check, so a packet of the wrong type
        // leaves the list empty.
        dungeonSweepList.Clear();
        if (_pt_info != null)
        {
            // A reward for an unknown dungeon is only logged; its item list is still turned into
            // rewards below.
            if (!dungeonInfoDictionary.ContainsKey((int)_pt_info.id))
            {
                UnityEngine.Debug.Log("副本列表中找不到ID为" + _pt_info.id + "的对象，修改状态失败!");
            }
            else
            {
                DungeonInfo info = dungeonInfoDictionary[(int)_pt_info.id] as DungeonInfo;
                if (info != null)
                {
                    info.Update(_pt_info);
                }
            }
            for (int i = 0; i < _pt_info.items.Count; ++i)
            {
                int _id = (int)_pt_info.items[i].item_id;
                int _num = (int)_pt_info.items[i].item_num;
                // Each item becomes a preview-only EquipmentInfo with the sent count.
                dungeonSweepList.Add(new EquipmentInfo(_id, _num, EquipmentBelongTo.PREVIEW));
            }
            if (dungeonSweepList != null)
            {
                // gifttype is set before the reward display runs, and the display runs only when
                // the current stage is a PlayGameStage.
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                if (stage != null)
                {
                    stage.RandomBoxReward(dungeonSweepList);
                }
            }
            if (OnDungeonSweepUpdate != null)
            {
                OnDungeonSweepUpdate();
            }
        }
    }

    protected void S2C_GotRewardState(st.net.NetBase.Pt _info)
    {
        pt_copy_time_rewards_d411 _pt_info = _info as pt_copy_time_rewards_d411;
        if (_pt_info != null)
        {
            // The run count is overwritten, and the claimed reward list is replaced wholesale
            // rather than merged.
            dungenTimes = (int)_pt_info.copy_time;
            haveGetRewardList.Clear();
            for (int i = 0; i < _pt_info.copy_time_rewards_list.Count; i++)
            {
                int _data = (int)_pt_info.copy_time_rewards_list[i];
                haveGetRewardList.Add(_data);
            }
            if (OnChapterRewardUpdate != null)
            {
                OnChapterRewardUpdate();
            }
        }
    }
    protected void S2C_GetPhysicalTimes(st.net.NetBase.Pt _info)
    {
        pt_stamina_time_d412 _pt_info = _info as pt_stamina_time_d412;
        if (_pt_info != null)
        {
            CurPhiscTime = (int)_pt_info.stamina_data;
        }
        // Unlike the other handlers, the event fires even when the cast fails, leaving
        // CurPhiscTime unchanged.
        if (OnPhiscTimeUpdate != null)
        {
            OnPhiscTimeUpdate();
        }
    }

    public void C2S_RequestDGFreeNum()
    {
        // Only sends a request; all local state changes when the reply handlers run.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 15 });
    }
    public void C2S_RequestSingleIntoDG(int _id)
    {
        DungeonRef dref = ConfigMng.Instance.GetDungeonRef(_id);
        if (dref != null)
        {
            // A missing config entry leaves the previous dungenSceneId in place.
            dungenSceneId = dref.dungeonScene;
        }
        // The id and its group are stored before the send, so they are already set when any reply
        // arrives.
        CurDungeonSweepID = _id;
        SetDungeonGroupID(CurDungeonSweepID);
        // A fresh sequence id is attached to this request through NetMsgMng.CreateNewSerializeID.
        NetMsgMng.SendMsg(new pt_action_int_d003() { data = (ulong)_id, action = 16, seq = NetMsgMng.CreateNewSerializeID() });
    }
    public void C2S_RequestResetDG(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { data = (ulong)_id, action = 18 });
    }
    public void C2S_RequestMatch(int _id)
    {
        NetMsgMng.SendMsg(new pt_req_match_d214() { id = (uint)_id });
    }
    public void C2S_MatchQueueCancle(int _sort, int _id)
    {
        // Both the match sort and the id go into one d012 message as unsigned values.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 21, data_One = (ulong)_sort, data_Two = ((ulong)_id) });
    }
    public void C2S_MatchReadyWndCancle()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 22 });
    }
    public void C2S_MatchReadyWndReady()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 23 });
    }
    public void C2S_RequestQuitDG()
    {
        int act = 17;
        // Action 17 is chosen only when the player manager, the player info and IsAlive are all
        // present and true; otherwise, including any null, action 1339 is sent.
        if (GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null && GameCenter.mainPlayerMng.MainPlayerInfo.IsAlive == true)
        {
            act = 17;
        }
        else
        {
            act = 1339;
        }
        // The local countdown is marked inactive before the request goes out, without waiting for
        // a reply.
        DungeonTime = -1;
        NetMsgMng.SendMsg(new pt_action_d002() { action = act, seq = NetMsgMng.CreateNewSerializeID() });
    }
    public void C2S_RequestDgSweep(int _dungeonID)
    {
        CurDungeonSweepID = _dungeonID;
        SetDungeonGroupID(CurDungeonSweepID);
        // The second data field is fixed at 1, and the group id is updated locally before sending.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 8036, data_One = (ulong)_dungeonID, data_Two = 1, seq = NetMsgMng.CreateNewSerializeID() });
    }
    public void C2S_ReqGetReward(int _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { data = (ulong)_id, action = 1333 });
    }
    public void C2S_HaveGetRewardList()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1332 });
    }
    public void C2S_ReqGetPhiceTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1334 });
    }
    public void C2S_ReqBuyPhiceTime()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 1335 });
    }

    public int CurDungeonGroupID
    {
        get { return curDungeonGroupID; }
        set { curDungeonGroupID = value; }
    }

    public void SetDungeonGroupID(int _dungeonID)
    {
        // An id missing from config leaves CurDungeonGroupID unchanged.
        DungeonRef dref = ConfigMng.Instance.GetDungeonRef(_dungeonID);
        if (dref != null)
        {
            CurDungeonGroupID = dref.dugnengroupID;
        }
    }

    public bool IsDungeonMatch()
    {
        bool _isMatch = false;
        // Only dungeon queues count here; battlefield ids in matchBattleIDList do not affect the
        // result.
        if (dgMatchIDDic.Count != 0)
        {
            _isMatch = true;
        }
        return _isMatch;
    }
    /// <summary>
    /// Returns whether a dungeon match is active. When it is, the method shows client message 274,
    /// and only its confirm branch sends sort-1 cancels for a fixed list of ids and then runs
    /// _callBack. The decline branch does nothing. When no match is active, _callBack is not called
    /// here, so the caller must act on the false result.
    /// </summary>
    public bool IsAbandonDungeonMatch(System.Action _callBack)
    {
        bool _isMatch = IsDungeonMatch();
        if (_isMatch)
        {
            GameCenter.messageMng.AddClientMsg(274, delegate(object[] _items)
            {
                C2S_MatchQueueCancle(1, 1);
                C2S_MatchQueueCancle(1, 2);
                C2S_MatchQueueCancle(1, 3);
                C2S_MatchQueueCancle(1, 4);
                C2S_MatchQueueCancle(1, 5);
                C2S_MatchQueueCancle(1, 6);
                C2S_MatchQueueCancle(1, 9);
                C2S_MatchQueueCancle(1, 10);
                C2S_MatchQueueCancle(1, 11);
                C2S_MatchQueueCancle(1, 12);
                C2S_MatchQueueCancle(1, 13);
                C2S_MatchQueueCancle(1, 14);
                _callBack();
            }, delegate(object[] _items)
            {
            });
        }
        return _isMatch;
    }
}
