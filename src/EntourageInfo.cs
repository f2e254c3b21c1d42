/*
 * One hero (entourage) of the player, by its kind (Entourage config id): what the server last said
 * of it (EntourageMngData: souls, stars, fight state, level, exp, fetters ...) and its config row;
 * whether its stars, skills or fetters can go up; OnStateUpdata after each update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Every getter reads serverData or refData live, so values change as soon as Update or UpdateStar
/// has run; nothing is cached.
/// </summary>
public class EntourageInfo
{
    protected EntourageMngData serverData;
    protected EntourageRef refData;
    /// <summary>
    /// 数据更新
    /// </summary>
    public Action OnStateUpdata;

    public EntourageInfo(pt_entourage_info_d011 _info)
    {
        // The owner is taken from the main player, so this constructor needs MainPlayerInfo to
        // exist; refData is looked up by the hero kind and stays null if the config has no row.
        serverData = new EntourageMngData(_info);
        serverData.ownerID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;
        refData = ConfigMng.Instance.GetEntourageRef(serverData.prof);
    }

    public void Update(pt_entourage_info_d011 _info)
    {
        // OnStateUpdata fires only after the new data is in, so listeners read the updated values.
        serverData.Update(_info);
        if (OnStateUpdata != null)
        {
            OnStateUpdata();
        }
    }

    public void UpdateStar(int _star)
    {
        // Only the star count changes; the rest of the record stays as the last full update left
        // it.
        serverData.curStarNum = _star;
        if (OnStateUpdata != null)
        {
            OnStateUpdata();
        }
    }

    public int ConfigID
    {
        get { return serverData.prof; }
    }

    public ulong OwnerInstanceID
    {
        get { return serverData.ownerID; }
    }

    public string Name
    {
        get { return refData == null ? string.Empty : refData.petname; }
    }

    public string HeadIcon
    {
        get { return refData == null ? string.Empty : refData.headIcon; }
    }

    /// <summary>
    /// 魂石品质的颜色
    /// </summary>
    public Color ItemColor
    {
        // The soul stone's quality tag is parsed from index 1 to skip the bracket: quality 2 gives
        // "[58d849]", parsed as 58d849.
        get { return NGUIText.ParseColor24(new EquipmentInfo(refData.needSoulId, EquipmentBelongTo.PREVIEW).ItemStrColor, 1); }
    }

    public bool IsActive
    {
        get { return serverData.isActive; }
    }

    public bool IsUsing
    {
        get { return serverData.isUsing; }
    }

    public int FightValue
    {
        get { return serverData.fightValue; }
    }

    public int CurSoulNum
    {
        get { return serverData.curSoulNum; }
    }

    public int NeedSoulNum
    {
        get { return refData == null ? 0 : refData.needSoulNum; }
    }

    public int CurStarNum
    {
        get { return serverData.curStarNum; }
    }

    public int CurLevel
    {
        get { return serverData.baseValueDic[ActorBaseTag.Level]; }
    }

    public int CurExp
    {
        get { return serverData.baseValueDic[ActorBaseTag.Exp]; }
    }

    public int NextLvExp
    {
        get
        {
            // The exp row is keyed by the current level and gives the exp needed for the next;
            // with no row this reads 0.
            EntourageExpRef expRef = ConfigMng.Instance.GetEntourageExpRef(CurLevel);
            return expRef == null ? 0 : expRef.exp;
        }
    }

    /// <summary>
    /// 佣兵徽章剩余时间
    /// </summary>
    public int LeftTime
    {
        get { return serverData.leftTime; }
    }

    /// <summary>
    /// 羁绊（羁绊配置ID→等级）
    /// </summary>
    public Dictionary<int, entourage_fetter_info> FettersDic
    {
        get { return serverData.fettersDic; }
    }

    /// <summary>
    /// 可升星：未满6星且魂石够
    /// </summary>
    public bool CanUpStar
    {
        // Example: active, 5 stars, 30 souls held and 30 needed gives true; at 6 stars it is false
        // whatever the souls.
        get { return IsActive && CurStarNum < 6 && CurSoulNum >= NeedSoulNum; }
    }

    /// <summary>
    /// 可升技能：有技能等级低于英雄等级
    /// </summary>
    public bool CanUpSkill
    {
        get
        {
            // Returns true at the first skill below the hero level; a hero with no skills gives
            // false.
            foreach (skill_list skill in serverData.skillDic.Values)
            {
                if (skill.skillLev < CurLevel) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 可升羁绊：已激活未满级，对象英雄等级星数够，背包物品够
    /// </summary>
    public bool FettersCanLvUp
    {
        get
        {
            List<FiliationRef> list = ConfigMng.Instance.GetFiliationListRef(ConfigID);
            for (int i = 0; i < list.Count; i++)
            {
                // Fetters of this hero kind that are not in FettersDic are skipped, so only
                // fetters the server reported are checked.
                if (!FettersDic.ContainsKey(list[i].id)) continue;
                int lv = (int)FettersDic[list[i].id].fetter_lev;
                // The step row for the fetter's current level holds the target hero's required
                // level and stars and the item and count to spend.
                FiliationLevelStepRef step = ConfigMng.Instance.GetFiliationLvRef(list[i].id, lv);
                EntourageInfo target = GameCenter.entourageMng.GetEntourageInfoById(list[i].targetEntourageId);
                // All must hold at once: below max level, a step row, the target hero owned, its
                // level and stars high enough, and enough items in the bag; the first fetter
                // passing returns true.
                if (lv < list[i].maxLevel && step != null && target != null && target.CurLevel >= step.requireTargetLevel
                    && target.CurStarNum >= step.requireTargetStarNum && GameCenter.inventoryMng.GetNumberByID(step.upgradeItemType) >= step.itemNum)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
