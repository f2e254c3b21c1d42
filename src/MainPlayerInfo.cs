/*
 * Keeps the local player's server record (MainPlayerData) current and turns each server value
 * change into callbacks for listeners. The constructor fills the per-slot default equipment and
 * then runs ProcessServerData. ChangeValue sends updates of sort 1 to the property dictionary and
 * sort 2 to the base dictionary. It stores the new value and raises a difference callback and an
 * absolute-value callback. A Level or PeakLv change first works out the experience gained across
 * the level-up into Accumulationexp, and the next Exp update uses it to report the full gain. The
 * remaining members read these dictionaries, with defaults or without, or read config tables.
 */
using LitJson;
using st.net.NetBase;
using st.net.NetPacket;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainPlayerInfo : PlayerBaseInfo
{
    /// <summary>
    /// Receives the property tag and its change from the previously stored value, or 0 when the tag
    /// had no stored value yet.
    /// </summary>
    public Action<ActorPropertyTag, int> OnPropertyDiffUpdate;
    /// <summary>
    /// Receives the base tag and its change; for Exp right after a level change, the change
    /// includes all experience earned across the levels passed.
    /// </summary>
    public Action<ActorBaseTag, int, bool> OnBaseDiffUpdate;
    protected bool isWaitingFLy = false;
    /// <summary>
    /// Holds -1 when no level change is pending; otherwise the experience earned up to the
    /// level-up, waiting for the next Exp update to use it.
    /// </summary>
    private int Accumulationexp = -1;
    /// <summary>
    /// Last value worked out by MaxTirdValue; stays -1 until both the VIP and the parameter config
    /// are found.
    /// </summary>
    protected int maxTirdValue = -1;
    #region 引擎使用的接口

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_info"></param>
    public MainPlayerInfo(pt_usr_info_b102 _info)
    {
        serverData = new MainPlayerData(_info);
        List<int> defaultEquipList = RefData.defaultEquipList;
        foreach (int itemID in defaultEquipList)
        {
            EquipmentInfo curEquip = new EquipmentInfo(itemID, EquipmentBelongTo.EQUIP);
            if (defaultDictionary.ContainsKey(curEquip.Slot))
            {
                Debug.LogError("默认装备有重复位置的配置！请检查!");
            }
            // When two defaults share a slot, the error is logged and the later entry replaces the
            // earlier one.
            defaultDictionary[curEquip.Slot] = curEquip;
        }
        // Runs after the defaults are filled, so the processing sees the complete default set.
        ProcessServerData(serverData);
    }

    /// <summary>
    /// 服务器数据
    /// </summary>
    protected new MainPlayerData serverData
    {
        get
        {
            // The base field holds the general type; `as` gives null if the stored object is not a
            // MainPlayerData.
            return base.serverData as MainPlayerData;
        }
        set
        {
            base.serverData = value;
        }
    }

    /// <summary>
    /// 获取服务器端数据
    /// </summary>
    /// <returns></returns>
    public MainPlayerData GetServerData()
    {
        return serverData;
    }

    /// <summary>
    /// 坐标更新的时刻
    /// </summary>
    public void EnterScene(pt_req_load_scene_b104 _info)
    {
        // Only records the target scene and start position; no callback is raised here.
        serverData.sceneID = (int)_info.scene;
        serverData.startPosX = _info.x;
        serverData.startPosY = _info.y;
        serverData.startPosZ = _info.z;
    }

    public override void ChangeValue(property _value)
    {
        int deltaValue = 0;
        if (_value.sort == 1)
        {
            if (serverData.propertyValueDic.ContainsKey((ActorPropertyTag)_value.type))
            {
                // The change is taken before the store below overwrites the old value, e.g. old
                // ATK 100, new 130 gives 30.
                deltaValue = (int)(_value.data - serverData.propertyValueDic[(ActorPropertyTag)_value.type]);
            }
            serverData.propertyValueDic[(ActorPropertyTag)_value.type] = (int)_value.data;
            if (OnPropertyDiffUpdate != null)
            {
                OnPropertyDiffUpdate((ActorPropertyTag)_value.type, deltaValue);
            }
            if (OnPropertyUpdate != null)
            {
                OnPropertyUpdate((ActorPropertyTag)_value.type, (int)_value.data, false);
            }
        }
        else if (_value.sort == 2)
        {
            if (serverData.baseValueDic.ContainsKey((ActorBaseTag)_value.type))
            {
                deltaValue = (int)(_value.data - serverData.baseValueDic[(ActorBaseTag)_value.type]);
            }
            else
            {
                // A base value seen for the first time reports its whole value as the change.
                deltaValue = (int)_value.data;
            }
            if (_value.type == (int)ActorBaseTag.Level)
            {
                // Must run before the store, because Level and CurExp still read the old level and
                // exp here; CurExp uses the indexer, so Exp must already be stored. E.g. level 10
                // with 300 exp, rising to 12, with table exp 1000 for level 10 and 1500 for 11:
                // (1000-300)+1500 = 2200.
                Accumulationexp = AddAccumulationExp(Level,(int)_value.data,CurExp);
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, deltaValue, false);
                }
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
				// The platform SDK is only told about the level on platform builds, using the
				// value just stored.
				if(GameCenter.instance.isPlatform && serverData.baseValueDic.ContainsKey(ActorBaseTag.Level))
				{
					LynSdkManager.Instance.UsrLevelUp(serverData.baseValueDic[ActorBaseTag.Level]);
				}
            }			
            else if (_value.type == (int)ActorBaseTag.PeakLv)
            {
                // Peak level changes raise only the absolute-value callback, not OnBaseDiffUpdate.
                Accumulationexp = AddAccumulationExpPeakLeavel(PeakLv, (int)_value.data, CurExp);
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
            else if (_value.type == (int)ActorBaseTag.Exp)
            {
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                // After a level change the plain new-minus-old difference would come out low or
                // negative because exp restarts. So the stored gain is added instead: with 2200
                // pending and new exp 50, the reported change is 2250. It is then reset so later
                // Exp updates use the plain difference again.
                if (Accumulationexp >= 0)
                {
                    deltaValue = Accumulationexp + (int)_value.data;
                    Accumulationexp=-1;
                }
                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, deltaValue, false);
                }
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }

            }
            else if (_value.type == (int)ActorBaseTag.CurHP)
            {
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, deltaValue, false);
                }
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
            else
            {
                serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
                if (OnBaseDiffUpdate != null)
                {
                    OnBaseDiffUpdate((ActorBaseTag)_value.type, deltaValue, false);
                }
                if (OnBaseUpdate != null)
                {
                    OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
                }
            }
        }
    }

    /// <summary>
    /// 计算经历值
    /// </summary>
    private int AddAccumulationExp(int oldlev,int lev,int oldexp)
    {
        // Adds the table exp of each level from oldlev up to lev-1, minus oldexp for the starting
        // level only; returns 0 when lev is not above oldlev.
        int curexp = 0;
        for (int i = oldlev; i < lev; i++)
        {
            if(i==oldlev)
                curexp += (ConfigMng.Instance.GetPlayerExpRef(i).exp-oldexp);
            else
                curexp +=ConfigMng.Instance.GetPlayerExpRef(i).exp;
        }
        return curexp;
    }

    /// <summary>
    /// 计算经历值 巅峰等级
    /// </summary>
    private int AddAccumulationExpPeakLeavel(int oldlev, int lev, int oldexp)
    {
        // Works like AddAccumulationExp but over the peak-level table. Iterations with i at or
        // below zero count the normal-level experience instead of a peak row. E.g. oldlev 0 to lev
        // 2 at max normal level, with max-level exp 5000 and oldexp 1200: 3800 plus peak row 1's
        // exp.
        int curexp = 0;
        for (int i = oldlev; i < lev; i++)
        {
            if (i <= 0)
            {
                if (Level == PlayMaxLevel)
                {
                    curexp = ConfigMng.Instance.GetPlayerExpRef(PlayMaxLevel).exp - oldexp;
                }
                else if (Level < PlayMaxLevel)
                {
                    curexp += AddAccumulationExp(Level,PlayMaxLevel,oldexp)+ ConfigMng.Instance.GetPlayerExpRef(PlayMaxLevel).exp;
                }
                // Cleared so the old experience is not taken away again in later iterations.
                oldexp = 0;
            }
            else if(i == oldlev)
                curexp += ConfigMng.Instance.GetPeakLvRef(i).exp - oldexp;
            else
                curexp += ConfigMng.Instance.GetPeakLvRef(i).exp;
        }
        return curexp;
    }

	/// <summary>
	/// 重置阵营信息
	/// </summary>
	public void SetCamp(int _newCamp)
	{
		// The camp is stored before the callbacks, so listeners read the new camp; the MilitaryLv
		// indexer needs that tag to be present.
		serverData.camp = _newCamp;
        if (OnBaseUpdate != null)
        {
            OnBaseUpdate(ActorBaseTag.MilitaryLv, serverData.baseValueDic[ActorBaseTag.MilitaryLv], false);
        }
		if (OnCampUpdate != null)
		{
			OnCampUpdate(_newCamp);
		}
	}
    public override void CleanBuff()
    {
        base.CleanBuff();
    }
    #endregion

    #region 业务相关

    public int GuideStep
    {
        get
        {
            return serverData.guideID;
        }
        set
        {
            serverData.guideID = value;
        }
    }

    /// <summary>
    /// Gives the stored base value for any tag, or 0 when it is absent; MasteryInfo uses it to
    /// count resources kept as base values.
    /// </summary>
    public int GetIDToResource(ActorBaseTag tag)
    {
        if(serverData.baseValueDic.ContainsKey(tag))
        {
            return serverData.baseValueDic[tag];
        }
        return 0;
    }

    /// <summary>
    /// 是否正在传送中
    /// </summary>
    public bool IsWaitingFly
    {
        get
        {
            return isWaitingFLy;
        }
        set
        {
            isWaitingFLy = value;
        }
    }

    /// <summary>
    /// 获取当前场景ID
    /// </summary>
    public int SceneID
    {
        get
        {
            return serverData.sceneID;
        }
    }

    /// <summary>
    /// 获取当前魔法值
    /// </summary>
    public int CurMP
    {
        get
        {
            // Like CurHP, CurExp, CurHonor, CurVipLevel, CurVipExp and CurEmblem, this indexes
            // directly and throws KeyNotFoundException if the tag was never received. Counterparts
            // such as GoldCount fall back to 0 instead.
            return serverData.baseValueDic[ActorBaseTag.CurMP];
        }
    }

    /// <summary>
    /// 金币量
    /// </summary>
    public int GoldCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Coin))
            {
                return serverData.baseValueDic[ActorBaseTag.Coin];
            }
            return 0;
        }
    }

    /// <summary>
    /// 元宝量
    /// </summary>
    public int DiamondCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Diamond))
            {
                return serverData.baseValueDic[ActorBaseTag.Diamond];
            }
            return 0;
        }
    }

    /// <summary>
    /// 绑定元宝量
    /// </summary>
    public int BindDiamondCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.BindDiamond))
            {
                return serverData.baseValueDic[ActorBaseTag.BindDiamond];
            }
            return 0;
        }
    }


    /// <summary>
    /// 体力数
    /// </summary>
    public int PhysicalCount
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.Physical))
            {
                return serverData.baseValueDic[ActorBaseTag.Physical];
            }
            return 0;
        }
    }

    /// <summary>
    /// 最远攻击距离
    /// </summary>
    public float AttackDistance
    {
        get
        {
            // Half a unit short of the configured range, e.g. atk_dis 3 gives 2.5; with no RefData
            // the range is unlimited.
            return RefData != null ? RefData.atk_dis - 0.5f : float.MaxValue;
        }
    }

    /// <summary>
    /// 角色HP
    /// </summary>
    public int CurHP
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.CurHP];
        }
    }

    /// <summary>
    /// 当前经历值
    /// </summary>
    public int CurExp
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.Exp];
        }
    }
    public int CosmeticID
    {
        get
        {
            return serverData.cosmeticID;
        }
    }

    /// <summary>
    /// 得到角色创建的时间（秒为单位）
    /// </summary>
    public int CreateTime
    {
        get
        {
            return serverData.createTime;
        }
    }


    /// <summary>
    /// 当前额外经验值
    /// </summary>
    public int CurExtraExp
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.ExtraExp))
            {
                return serverData.baseValueDic[ActorBaseTag.ExtraExp];
            }
            return 0;
        }
    }

    /// <summary>
    /// 等级
    /// </summary>
    public int Level
    {
        get
        {
            // -1 signals that no level has been received yet, unlike the 0 defaults used for
            // currencies.
            return serverData.baseValueDic.ContainsKey(ActorBaseTag.Level)?serverData.baseValueDic[ActorBaseTag.Level]:-1;
        }
    }
    

    /// <summary>
    /// 体力值
    /// </summary>
    public int TirdValue
    {
        get
        {
            return serverData.baseValueDic.ContainsKey(ActorBaseTag.Tird)?serverData.baseValueDic[ActorBaseTag.Tird]:-1;
        }
    }

    /// <summary>
    /// 体力上限
    /// </summary>
    public int MaxTirdValue
    {
        get
        {
            // Parameter row 811 plus the VIP level's extra limit. If either lookup fails, the
            // previously worked-out value is returned, -1 at first.
            if (ConfigMng.Instance.GetVipRef(CurVipLevel) != null)
            {
                int vipLimit = ConfigMng.Instance.GetVipRef(CurVipLevel).exSpLimit;
                ParaConfigRef data = ConfigMng.Instance.GetParaRef(811);
                if (data != null)
                {
                    maxTirdValue = ((int)data.val) + vipLimit;
                }
            }
            return maxTirdValue;
        }
    }



    /// <summary>
    /// 当前战力值
    /// </summary>
    public int CurFightVal
    {
        get
        {
            if (serverData.baseValueDic.ContainsKey(ActorBaseTag.FightValue))
            {
                return serverData.baseValueDic[ActorBaseTag.FightValue];
            }
            return 0;
        }
    }

    /// <summary>
    /// 最大经验值
    /// </summary>
    public int MaxExp
    {
        get
        {
            // Uses the normal table's row for the current level; the peak table is used only once
            // IsMaxLevel holds.
            int maxExp = ConfigMng.Instance.GetPlayerExpRef(serverData.baseValueDic[ActorBaseTag.Level]).exp;
            int maxPeakExp = (PeakLv > 0) ? ConfigMng.Instance.GetPeakLvRef(PeakLv).exp : maxExp;//有巅峰等级且达到当前最大等级
            return (IsMaxLevel) ? maxPeakExp : maxExp;
        }
    }

    /// <summary>
    /// 人物的最大等级
    /// </summary>
    public int PlayMaxLevel
    {
        get
        {
          // The number of rows in the player exp table is used as the highest normal level.
          return ConfigMng.Instance.GetPlayerExpRefTableCount();
        }
    }

    /// <summary>
    /// 是否达到最大等级(人物等级)
    /// </summary>
    public bool IsMaxLevel
    {
        get
        {
            int maxLv = PlayMaxLevel;
            // Both conditions are required: at the highest normal level with PeakLv still 0, this
            // is false and MaxExp stays on the normal table.
            return (serverData.baseValueDic[ActorBaseTag.Level] >= maxLv && PeakLv > 0);
        }
    }

    /// <summary>
    /// 当前荣誉值
    /// </summary>
    public int CurHonor
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.Hornor];
        }
    }

    /// <summary>
    /// 当前VIP等级
    /// </summary>
    public int CurVipLevel
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.VipLevel];
        }
    }

    /// <summary>
    /// 当前VIP经验
    /// </summary>
    public int CurVipExp
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.VipExp];
        }
    }

    /// <summary>
    /// 当前星星特效
    /// </summary>
    public override string CurStarEffect
    {
        get
        {
            StarPropertyRef curStarProp = null;
            int curStarCount = 0;
            // Once sub data has been applied, the inventory's star count is used rather than the
            // count in the login record.
            if (GameCenter.mainPlayerMng.HasApplySubData)
            {
                curStarCount = GameCenter.inventoryMng.Star;
            }
            else
            {
                curStarCount = serverData.starCount;
            }
            int curLv = ConfigMng.Instance.GetCurStarNumLv(curStarCount);
            // Star level 0 has no property row and yields an empty effect string.
            if(curLv>0)
            {
                curStarProp = ConfigMng.Instance.GetStarPropertyRef(curLv);
            }
            return (curStarProp == null) ? string.Empty : curStarProp.effect;
        }
    }

    /// <summary>
    /// 法系智力
    /// </summary>
    public int PowerWis
    {
        get
        {
            return serverData.propertyValueDic[ActorPropertyTag.INT];
        }
    }

    /// <summary>
    /// 攻击
    /// </summary>
    public int Attack
    {
        get
        {
            return serverData.propertyValueDic.ContainsKey(ActorPropertyTag.ATK) ? serverData.propertyValueDic[ActorPropertyTag.ATK] : 0;
        }
    }

    /// <summary>
    /// 专业系获得奖励的属性列表
    /// </summary>
    /// <param name="_drapID"></param>
    /// <returns></returns>
    public List<EquipmentInfo> GetRewardListAlongProf(int _drapID)
    {
        int tarProf = Prof;
        List<DropContentRef> dropRef = ConfigMng.Instance.GetDropItemListByDropId(_drapID);
        List<DropContentRef> filterList = null;
        List<EquipmentInfo> ret = new List<EquipmentInfo>();
        //过滤，取得当前专业下的列表
        if (dropRef != null)
        {
            // Keeps entries whose first required profession is 0 (any profession) or matches the
            // player's; each entry needs at least one element in profNeededList.
            filterList = dropRef.FindAll(temp =>
            {
                int curProfType = temp.profNeededList[0];
                if (curProfType == 0)
                {
                    return true;
                }
                else
                {
                    return (curProfType == tarProf);
                }
            });
        }
        if (filterList != null)
        {
            for (int i = 0; i < filterList.Count; i++)
            {
                int eid = filterList[i].rewardItemId;
                int num = filterList[i].rewardNum;
                ret.Add(new EquipmentInfo(eid, num, EquipmentBelongTo.PREVIEW));
            }
        }

        // Empty when the drop id has no config.
        return ret;
    }

    /// <summary>
    /// 是否已加入公会（只针对玩家自己）
    /// </summary>
    public bool IsJoinedGuild
    {
        get
        {
            return (GameCenter.guildMng.MyGuildInfo != null);
        }
    }

    /// <summary>
    /// 是否已加入我的公会（不是自己即是别人）
    /// </summary>
    public bool JoinOurGuilde
    {
        get
        {
            if (!IsJoinedGuild) return false;
            if (GameCenter.guildMng.MyGuildInfo.Authority == null) return false;
            // True only when in a guild whose Authority exists and has approval equal to 1.
            return GameCenter.guildMng.MyGuildInfo.Authority.approval == 1;
        }
    }

    /// <summary>
    /// 是否已加入阵营（只针对玩家自己）
    /// </summary>
    public bool IsJoinedCamp
    {
        get
        {
            return (GameCenter.campMng.MyCampInfo != null);
        }
    }

    /// <summary>
    /// 玩家阵营
    /// </summary>
    public CampType PlayerCamp
    {
        get
        {
            return (CampType)serverData.camp;
        }
    }

    /// <summary>
    /// 玩家成就等级
    /// </summary>
    public int PlayerAchieveLv
    {
        get
        {
            return GameCenter.achievementMng.CurAchieveTotalInfo.CurAchieveLevel;
        }
    }

    /// <summary>
    /// 当前的勋章
    /// </summary>
    public int CurEmblem
    {
        get
        {
            return serverData.baseValueDic[ActorBaseTag.Emblem];
        }
    }
    #endregion
}
