/*
 * Tracks hero challenge mode: the current checkpoint and difficulty, the server-saved progress,
 * the remaining attempts, player and mercenary HP, and a table of HeroKillerInfo entries keyed by
 * local id. Handlers registered in Init update this state. S2C_GetServerData is the main sync: it
 * refreshes progress, attempts and HP, and it builds the table from config when progress is zero
 * or the table is empty. Click and button methods check monster state, progress or attempts before
 * they raise events or send action requests. UpdatePlayerData and UpdateMonsterState look up keys
 * 1 to Count directly, so local ids must run contiguously from 1.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;
using System;

public class HeroKillerMng
{
    #region mem

    /// <summary>
    /// Returned by GetHeroKillerPlayerInfo for Master, while curMercenery is returned for Servant.
    /// </summary>
    public HeroKillerPlayerInfo playerInfo;
    public HeroKillerPlayerInfo curMercenery;
    /// <summary>
    /// Count of cleared stages; CurProcess adds 1 to it, and GameBegin is true once it reaches 1.
    /// </summary>
    protected int curProcess; //当前服务器保存的进度
    public System.Action OnNewHeroChanllengeEvent;
    public System.Action GetServerDataEvent;//获取到服务器挑战数据
    public System.Action InitMonsterSuccessEvent;//初始化怪物成功
    public System.Action ReloadEvent;

    public bool isHeroKillMap;//用于判断是否是英雄战场背景地图
    public int heroKillMapID;//英雄战场的地图ID
    public System.Action<HeroKillerInfo> GoToKillMonsterEvent;
    public System.Action SetCurMerceneryEvent;

    /// <summary>
    /// Both start at 1, are reset by Init and UnRegist, and are overwritten by the d415 message.
    /// </summary>
    protected int curCheckpoint = 1;
    protected int curLevDiff = 1;

    /// <summary>
    /// Filled by InitInfoDic from config rows, keyed by HeroKillerInfo.LocalID.
    /// </summary>
    public Dictionary<int, HeroKillerInfo> infoDic = new Dictionary<int, HeroKillerInfo>();

    /// <summary>
    /// S2C_GetServerData finds entries here by id to update HP; ids not in the list are skipped.
    /// </summary>
    public List<HeroKillerPlayerInfo> merceneryList = new List<HeroKillerPlayerInfo>(); //玩家佣兵列表

    /// <summary>
    /// Rebuilt from the drops of each continue message before the continue UI opens.
    /// </summary>
    public List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// Checks GameCenter's instance rather than the passed manager; the reuse path also resets
    /// checkpoint and difficulty to 1.
    /// </summary>
    public static HeroKillerMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.heroKillerMng == null)
        {
            HeroKillerMng mng = new HeroKillerMng();
            mng.Init(_mng);
            return mng;
        }
        else
        {
            GameCenter.heroKillerMng.UnRegist(_mng);
            GameCenter.heroKillerMng.Init(_mng);
            return GameCenter.heroKillerMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        MsgHander.Regist(0xD415, S2C_GetHeroChanllengeData);
        MsgHander.Regist(0xE117, S2C_GetServerData);
        MsgHander.Regist(0xE118, S2C_AskContinueKill);
        curCheckpoint = 1;
        curLevDiff = 1;
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(0xD415, S2C_GetHeroChanllengeData);
        MsgHander.UnRegist(0xE117, S2C_GetServerData);
        MsgHander.UnRegist(0xE118, S2C_AskContinueKill);
        curCheckpoint = 1;
        curLevDiff = 1;
    }

    public int CurCheckpoint
    {
        get { return curCheckpoint; }
    }

    public int CurLevDiff
    {
        get { return curLevDiff; }
    }

    //获取英雄挑战数据返回
    void S2C_GetHeroChanllengeData(NetBase.Pt pt)
    {
        pt_hero_challenge_info_d415 data = pt as pt_hero_challenge_info_d415;
        if (data != null)
        {
            // Wave and difficulty come from the packet and feed the HeroDekaronRef lookup.
            curCheckpoint = (int) data.hero_challenge_wave;
            curLevDiff = (int) data.hero_challenge_difficulty;
            Debug.Log("关数：" + curCheckpoint + "    难度： " + curLevDiff);
            if (OnNewHeroChanllengeEvent != null)
            {
                OnNewHeroChanllengeEvent();
            }
        }
    }

    //请求英雄挑战数据
    public void C2S_RequestHeroData()
    {
        pt_action_d002 req_hero_data = new pt_action_d002();
        req_hero_data.action = 1338;
        NetMsgMng.SendMsg(req_hero_data);
    }

    //请求加入挑战
    public void C2S_RequestChanllenge(List<uint> list, int sceneId)
    {
        pt_join_hero_challenge_d416 msg = new pt_join_hero_challenge_d416();
        // Records the target scene id on GameCenter's instance before the join request goes out.
        GameCenter.heroKillerMng.heroKillMapID = sceneId;

        msg.hero_challenge_id_list = list;
        msg.seq = NetMsgMng.CreateNewSerializeID();

        NetMsgMng.SendMsg(msg);
    }

    //获取英雄内城Ref
    public HeroDekaronRef HeroDekaronRef
    {
        // Looked up on each read, so it follows the latest checkpoint and difficulty.
        get { return ConfigMng.Instance.GetHeroDekaronRef(CurCheckpoint, CurLevDiff); }
    }

    //角色属性变化
    public void UpdatePlayerData(ActorBaseTag tag, int value, bool _fromAbility)
    {
        // Only Level and FightValue reach playerInfo, and a level change also refreshes every
        // monster entry with the new level.
        if (playerInfo != null)
        {
            if (tag == ActorBaseTag.Level || tag == ActorBaseTag.FightValue)
            {
                playerInfo.UpdatePlayerData(tag, value);
            }
        }

        if (tag == ActorBaseTag.Level)
        {
            for (int i = 0; i < infoDic.Count; i++)
            {
                infoDic[i + 1].UpdateMonsterState(value);
            }
        }
    }

    private void RefreshPropDate(ActorPropertyTag tag, int value, bool _fromAbility)
    {
        if (playerInfo != null)
        {
            if (tag == ActorPropertyTag.HPLIMIT)
            {
                // Only HPLIMIT changes are forwarded, as the new maximum HP.
                playerInfo.UpdatePlayerMaxHp(value);
            }
        }
    }

    //获取服务器进度协议
    protected void S2C_GetServerData(NetBase.Pt _pt)
    {
        pt_ret_hero_challenge_e117 pt = _pt as pt_ret_hero_challenge_e117;

        // Progress is applied to existing entries first. Attempts feed the function tip as max
        // minus times, so times 2 gives 0 of 2 and times 0 gives 2 of 2.
        curProcess = (int) pt.mission;
        UpdateMonsterState(curProcess);
        curChallengeTime = (int) pt.times;
        GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.HeroBattle, maxChallengeTime - curChallengeTime, maxChallengeTime);

        // HP is applied only when the packet reports a positive value.
        if (playerInfo != null && pt.hp > 0)
        {
            playerInfo.UpdatePlayertCurHp((int) pt.hp, (int) pt.maxhp);
        }

        for (int i = 0; i < pt.entourages.Count; i++)
        {
            var _data = pt.entourages[i];
            int _id = (int) _data.id;
            int cur_hp = (int) _data.hp;

            HeroKillerPlayerInfo kp = merceneryList.Find(temp => temp.id == _id);
            if (kp != null)
            {
                kp.UpdateServantCurHp(cur_hp);
            }
        }

        // With no saved progress or an empty table, the entries are rebuilt at the current player
        // level and progress is applied again, so the fresh entries also receive it.
        if (curProcess <= 0 || infoDic.Count == 0)
        {
            InitInfoDic(GameCenter.mainPlayerMng);
            UpdateMonsterState(curProcess);
            if (InitMonsterSuccessEvent != null)
            {
                InitMonsterSuccessEvent();
            }
        }


        if (GetServerDataEvent != null)
        {
            GetServerDataEvent();
        }
    }

    protected void UpdateMonsterState(int _curProcess)
    {
        for (int i = 0; i < infoDic.Count; i++)
        {
            HeroKillerInfo info = infoDic[i + 1];

            info.UpdateServerData(_curProcess);
        }
    }

    //继续挑战
    protected void S2C_AskContinueKill(NetBase.Pt _pt)
    {
        // Local progress advances by one without reading it from the packet; the rewards are then
        // rebuilt from the drops.
        curProcess++;
        rewardList.Clear();
        pt_req_continue_hc_e118 pt = _pt as pt_req_continue_hc_e118;
        for (int i = 0; i < pt.drops.Count; i++)
        {
            int _rewardType = (int) pt.drops[i].type;
            int _rewardNum = (int) pt.drops[i].num;
            rewardList.Add(new EquipmentInfo(_rewardType, _rewardNum, EquipmentBelongTo.PREVIEW));
        }

        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLERCONTINUE, GUIType.NONE);
    }

    //发送获取英雄战场怪物数据
    public void C2S_AskMonsterData()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 8013;
        NetMsgMng.SendMsg(msg);
    }

    //重新挑战按钮
    public void C2S_Reload()
    {
        // No request is sent once the attempts reach zero.
        if (curChallengeTime <= 0)
        {
            return;
        }

        // While a monster is still alive, client message 130 asks for confirmation, and only its
        // callback sends the request and raises ReloadEvent; otherwise the request is sent at once
        // without the event.
        if (JugementRemainMonster())
        {
            GameCenter.messageMng.AddClientMsg(130, _list =>
            {
                pt_action_d002 msg = new pt_action_d002();
                msg.action = 8016;
                NetMsgMng.SendMsg(msg);

                if (ReloadEvent != null)
                {
                    ReloadEvent();
                }
            });
        }
        else
        {
            pt_action_d002 msg = new pt_action_d002();
            msg.action = 8016;
            NetMsgMng.SendMsg(msg);
        }
    }

    protected bool JugementRemainMonster()
    {
        for (int i = 0; i < infoDic.Count; i++)
        {
            // The ContainsKey check skips missing keys instead of throwing.
            if (infoDic.ContainsKey(i + 1) && infoDic[i + 1].monsterState == HeroKillerInfo.MonsterState.Live)
            {
                return true;
            }
        }

        return false;
    }

    //继续挑战按钮
    public void C2S_AskContinueKill()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = 8015;
        NetMsgMng.SendMsg(msg);
    }

    //设置是否处于英雄战场地图
    public void SetIsHeroKillMap(bool _flag)
    {
        isHeroKillMap = _flag;
    }

    //向服务器请求挑战怪物
    public void S2C_GoToKillMonster(HeroKillerInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }

        // Stage 1 is always allowed, while later stages need LocalID no greater than curProcess +
        // 1, so with 2 cleared the stages up to 3 can be chosen.
        if (_info.LocalID != 1)
        {
            if (_info.LocalID > (curProcess + 1))
            {
                return;
            }
        }

        
        bool flag = GameCenter.dartMng.JugeActionIsLegal(() =>
        {
            pt_action_int_d003 msg = new pt_action_int_d003();
            msg.action = 8014;
            msg.data = (ulong)_info.DungeonID;
            NetMsgMng.SendMsg(msg);
        });
        // When JugeActionIsLegal returns false, the same request is sent right away here.
        if (flag == false)
        {
            pt_action_int_d003 msg = new pt_action_int_d003();
            msg.action = 8014;
            msg.data = (ulong)_info.DungeonID;
            NetMsgMng.SendMsg(msg);
        }
    }

    //点击怪物
    public void GoToKillMonster(HeroKillerInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info=null");
            return;
        }

        // Dead and None entries are ignored; every other state raises GoToKillMonsterEvent.
        if (_info.monsterState == HeroKillerInfo.MonsterState.Dead)
        {
            return;
        }

        if (_info.monsterState == HeroKillerInfo.MonsterState.None)
        {
            return;
        }

        if (GoToKillMonsterEvent != null)
        {
            GoToKillMonsterEvent(_info);
        }
    }

    public HeroKillerPlayerInfo GetHeroKillerPlayerInfo(HeroKillerPlayerInfo.PlayerType _type)
    {
        switch (_type)
        {
            case HeroKillerPlayerInfo.PlayerType.None:
                break;
            case HeroKillerPlayerInfo.PlayerType.Master:
                return playerInfo;
            case HeroKillerPlayerInfo.PlayerType.Servant:
                return curMercenery;

        }

        // None, and any unlisted type, yields null.
        return null;
    }

    public void OpenShop()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROMALL, GUIType.NONE);
    }

    protected void InitInfoDic(MainPlayerMng _mng)
    {
        // One entry is built per config row. A repeated local id overwrites the earlier entry, and
        // entries whose ids no config row produces stay in the table.
        var refTable = ConfigMng.Instance.GetHerosChallengeRefTable();
        foreach (HerosChallengeRef item in refTable.Values)
        {
            HeroKillerInfo info = new HeroKillerInfo(item, _mng.MainPlayerInfo.Level);
            if (info != null)
            {
                if (infoDic.ContainsKey(info.LocalID))
                {
                    infoDic[info.LocalID] = info;
                }
                else
                {
                    infoDic.Add(info.LocalID, info);
                }
            }
        }
    }

    #endregion

    #region Fun

    protected int curChallengeTime; //当前挑战次数
    /// <summary>
    /// The maximum is fixed at 2 and is shown as, for example, "1/2".
    /// </summary>
    protected int maxChallengeTime = 2; //最大挑战次数
    public string RemainReloadTimes
    {
        get { return this.curChallengeTime + "/" + this.maxChallengeTime; }
    }

    public bool RemainTimesIsEnough
    {
        get { return curChallengeTime > 0; }
    }

    public int CurProcess
    {
        // One-based stage number: curProcess 0 gives 1.
        get { return curProcess + 1; }
    }

    public string ChallengeProcess
    {
        get
        {
            int count = infoDic.Count;
            // Uses the raw cleared count, so 3 cleared with 10 entries gives "3/10".
            return curProcess + "/" + count;
        }
    }

    protected bool gameBegin;

    public bool GameBegin
    {
        // Computed from curProcess on each read rather than from gameBegin.
        get { return curProcess >= 1; }
    }

    #endregion
}
