/*
 * Holds client-side state for one entourage, built from network messages on top of ActorData's
 * base and property tables. The entourage_list constructor fills only summary fields: type,
 * fragments, stars, fight state, level and exp. The pt_entourage_info_d011 constructor and Update
 * also fill equipment, skills, properties, bonds and fight value, and set hasFixed. On both paths
 * a FIGHTING value makes isUsing and isActive true, and a GET value makes only isActive true.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class EntourageMngData : ActorData {
    public bool isUsing;					// 是否正在装备
    public bool isActive;					// 是否已经拥有,
    public int fightValue;					// 战斗力
    public int curSoulNum;
    public int curStarNum;

    public int itemId;						// 碎片Id  类型id

    public FightType fightType;
    public Dictionary<int, equip_list> eqDic = new Dictionary<int, equip_list>();				// 装备k:装备id   v:装备数据
    public Dictionary<int, skill_list> skillDic = new Dictionary<int, skill_list>();				// 技能k:技能id   v:技能数据

    /// <summary>
    /// Keyed by the message's entourage_id value; if an id repeats, the last entry wins.
    /// </summary>
    public Dictionary<int, entourage_fetter_info> fettersDic = new Dictionary<int, entourage_fetter_info>();       // 羁绊信息,key 是羁绊配置id

    /// <summary>
    /// Only the detailed constructor and Update set this to true; the summary and empty
    /// constructors leave it false.
    /// </summary>
    public bool hasFixed;

    public ulong ownerID;				    // 佣兵主人Id
    public int leftTime;					// 佣兵徽章消失的剩余时间倒数
    public string ownerName;				// 名称

    public int masteryTotalLev;
    public Dictionary<int, entourage_mastery_list> entourageMasteryDic = new Dictionary<int, entourage_mastery_list>();		// 佣兵掌握的key:ID，v:等级


    // 已拥有的佣兵
    public EntourageMngData( entourage_list _data ) {
        prof = ( int )_data.etype;
        itemId = ( int )_data.itemType;
        curSoulNum = ( int )_data.itemVal;
        curStarNum = ( int )_data.estar;
        // fightType is stored first so that isUsing and isActive can be derived from it.
        fightType = ( FightType )( int )_data.fightType;
        isUsing = fightType == FightType.FIGHTING;
        isActive = fightType == FightType.GET || isUsing;
        // Level and exp go into the base table inherited from ActorData, not into their own
        // fields.
        baseValueDic[ActorBaseTag.Level] = ( int )_data.lev;
        baseValueDic[ActorBaseTag.Exp] = ( int )_data.exp;
    }

    public EntourageMngData() {
    }
    //佣兵数据
    public EntourageMngData( pt_entourage_info_d011 _info )
    {
        eqDic.Clear();
        skillDic.Clear();
        this.prof = (int)_info.eType;
        // The comparison is done on the raw uint, so the fightType field is not set on this path.
        this.isUsing = _info.fightType == (uint)FightType.FIGHTING;
        this.isActive = _info.fightType == (uint)FightType.GET || this.isUsing;
        this.fightValue = (int)_info.fighting;
        this.curSoulNum = ( int )_info.itemVal;
        this.curStarNum = ( int )_info.eStar;
        this.leftTime = ( int )_info.played;
        this.baseValueDic[ActorBaseTag.Level] = (int)_info.lev;
        this.baseValueDic[ActorBaseTag.Exp] = (int)_info.exp;

        //装备
        for (int i = 0; i < _info.equip_list.Count; i++)
        {
            // If an equipId repeats in the list, the later entry overwrites the earlier one;
            // skills and bonds below follow the same rule.
            if (!eqDic.ContainsKey((int)_info.equip_list[i].equipId))
            {
                eqDic.Add((int)_info.equip_list[i].equipId, _info.equip_list[i]);
            }
            else
            {
                eqDic[(int)_info.equip_list[i].equipId] = _info.equip_list[i];
            }
        }

        //技能
        for (int i = 0; i < _info.skill_list.Count; i++)
        {
            if (!skillDic.ContainsKey((int)_info.skill_list[i].skillId))
            {
                skillDic.Add((int)_info.skill_list[i].skillId, _info.skill_list[i]);
            }
            else
            {
                skillDic[(int)_info.skill_list[i].skillId] = _info.skill_list[i];
            }
        }

        //属性
        for (int i = 0; i < _info.property_list.Count; i++)
        {
            // Property ids are cast straight to ActorPropertyTag, and each one sets or replaces
            // its own entry.
            this.propertyValueDic[(ActorPropertyTag)_info.property_list[i].propertyId] = (int)_info.property_list[i].propertyVal;
        }
        // 羁绊
        for ( int i = 0; i < _info.entourage_fetter_info.Count; i++ ) {
            if ( !fettersDic.ContainsKey( ( int )_info.entourage_fetter_info[i].entourage_id ) ) {
                fettersDic.Add( (int)_info.entourage_fetter_info[i].entourage_id, _info.entourage_fetter_info[i] );
            }
            else {
                fettersDic[( int )_info.entourage_fetter_info[i].entourage_id] = _info.entourage_fetter_info[i];
            }
        }
        //装备皆下全部刷新时
        this.hasFixed = true;
    }



    //佣兵详细皆下更新
    public void Update(pt_entourage_info_d011 _info)
    {
        // Equipment and skills are rebuilt from scratch, so entries the message no longer carries
        // disappear.
        eqDic.Clear();
        skillDic.Clear();
        this.prof = (int)_info.eType;
        this.isUsing = _info.fightType == (uint)FightType.FIGHTING;
        this.isActive = _info.fightType == (uint)FightType.GET || this.isUsing;
        this.fightValue = (int)_info.fighting;
        this.curSoulNum = (int)_info.itemVal;
        this.curStarNum = (int)_info.eStar;
        this.leftTime = (int)_info.played;
        this.baseValueDic[ActorBaseTag.Level] = (int)_info.lev;
        this.baseValueDic[ActorBaseTag.Exp] = (int)_info.exp;
        //装备
        for (int i = 0; i < _info.equip_list.Count; i++)
        {
            if (!eqDic.ContainsKey((int)_info.equip_list[i].equipId))
            {
                eqDic.Add((int)_info.equip_list[i].equipId, _info.equip_list[i]);
            }
            else
            {
                eqDic[(int)_info.equip_list[i].equipId] = _info.equip_list[i];
            }
        }

        //技能
        for (int i = 0; i < _info.skill_list.Count; i++)
        {
            if (!skillDic.ContainsKey((int)_info.skill_list[i].skillId))
            {
                skillDic.Add((int)_info.skill_list[i].skillId, _info.skill_list[i]);
            }
            else
            {
                skillDic[(int)_info.skill_list[i].skillId] = _info.skill_list[i];
            }
        }

        //属性更新
        for (int i = 0; i < _info.property_list.Count; i++)
        {
            // Properties are not cleared first, so a property missing from the message keeps its
            // earlier value.
            this.propertyValueDic[(ActorPropertyTag)_info.property_list[i].propertyId] = (int)_info.property_list[i].propertyVal;
        }

        // 羁绊
        for ( int i = 0; i < _info.entourage_fetter_info.Count; i++ ) {
            // Bonds are merged into the existing dictionary, so a bond the message omits keeps its
            // previous level.
            if ( !fettersDic.ContainsKey( ( int )_info.entourage_fetter_info[i].entourage_id ) ) {
                fettersDic.Add( ( int )_info.entourage_fetter_info[i].entourage_id, _info.entourage_fetter_info[i] );
            }
            else {
                fettersDic[( int )_info.entourage_fetter_info[i].entourage_id] = _info.entourage_fetter_info[i];
            }
        }
        //佣兵详情数据
        this.hasFixed = true;
    }
}
