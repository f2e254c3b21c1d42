/*
 * Wraps one outfit's server record with its config row and derives its stats and upgrade cost from
 * the level. The constructor and UpdateCosmetic both end in UpdateProp, and UpdateCosmetic then
 * fires OnChangeEvent so listeners read the rebuilt lists. Most getters turn a missing record or
 * config row into 0 or an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Vocation;

public class CosmeticInfo : ActorInfo 
{
    public Action OnChangeEvent;
    protected DressConfigRef cosmeticRef;
    protected List<TitlesProp> propList = new List<TitlesProp>();
    protected List<TitlesProp> nextPropList = new List<TitlesProp>();

    public CosmeticInfo(CosmeticData _data)
    {
        serverData = _data;
        UpdateProp();
    }

    /// <summary>
    /// Stores the record in the base data field; the as cast yields null when data holds another
    /// type, which the getters below guard against.
    /// </summary>
    protected CosmeticData serverData
    {
        get { return data as CosmeticData; }
        set { data = value; }
    }

    /// <summary>
    /// Only state and level are refreshed here; configID keeps the value set at construction.
    /// </summary>
    public void UpdateCosmetic(st.net.NetBase.item_model_clothes _data)
    {
        serverData.isActive = _data.state != 0;
        serverData.isWear = _data.state == 2;
        serverData.cosmeticLv = (int)_data.lev;
        UpdateProp();

        if (OnChangeEvent != null)
        {
            OnChangeEvent();
        }
    }
    /// <summary>
    /// Each read fetches the row again and caches it in cosmeticRef, which ItemId reads without
    /// refetching; the constructor's UpdateProp call fills that cache.
    /// </summary>
    public DressConfigRef CosmeticRef
    {
        get 
        {
            cosmeticRef = ConfigMng.Instance.GetCosmeticRef(serverData.configID);
            if (cosmeticRef == null)
            {
                Debug.LogError("找不到ID为：" + serverData.configID + "的时装数据，请检查时装表，策划配表负责：李明");
            }
            return cosmeticRef; 
        }
    }

    public int ConfigID
    {
        get { return serverData == null ? 0 : serverData.configID; }
    }

    public int ItemId { get { return cosmeticRef == null ? 0 : cosmeticRef.dressItem; } }

    public bool IsActive
    {
        get { return serverData == null ? false : serverData.isActive; }
    }
    public bool IsWear { get { return serverData == null ? false : serverData.isWear; } }
    public int CurLevel
    {
        get { return serverData == null ? 0 : serverData.cosmeticLv; }
    }

    public int MaxLevel
    {
        get { return CosmeticRef.maxLv; }
    }
    public string CosName
    {
        get { return CosmeticRef == null ? string.Empty : CosmeticRef.dressName; }
    }

    public string CosDes
    {
        get { return CosmeticRef == null ? string.Empty : CosmeticRef.des; }
    }

    public int UpCostItemId
    {
        get { return CosmeticRef == null ? 0 : CosmeticRef.upgradeItem; }
    }

    public int CostNum
    {
        // Cost grows linearly with level as baseupgradeNum + (CurLevel - 1) * incUpgradeNum, e.g.
        // base 10, increment 5 and level 3 give 20.
        get { return CosmeticRef == null ? 0 : CosmeticRef.baseupgradeNum + (CurLevel - 1) * CosmeticRef.incUpgradeNum; }
    }

    public List<int> EquipList
    {
        get { return CosmeticRef.dressEquip; }
    }

    public List<TitlesProp> PropList { get { return propList; } }

    public List<TitlesProp> NextPropList { get { return nextPropList; } }

    /// <summary>
    /// Clears and refills the same two list instances, so references taken from PropList and
    /// NextPropList stay current; entry i also reads upgradeProp[i], so that list needs at least as
    /// many entries as baseProp.
    /// </summary>
    protected void UpdateProp()
    {
        propList.Clear();
        nextPropList.Clear();
        if (CosmeticRef != null)
        {
            for (int i = 0; i < CosmeticRef.baseProp.Count; i++)
            {
                TitlesProp t = new TitlesProp();
                TitlesProp t2 = new TitlesProp();

                t.tag = CosmeticRef.baseProp[i].tag;
                // A stat at level L is base + (L - 1) * upgrade and the next-level list uses L
                // instead, e.g. base 100, upgrade 20 and level 2 give 120 now and 140 next.
                t.value = CosmeticRef.baseProp[i].value + (CurLevel - 1) * CosmeticRef.upgradeProp[i].value;
                propList.Add(t);

                t2.tag = CosmeticRef.baseProp[i].tag;
                t2.value = CosmeticRef.baseProp[i].value + (CurLevel) * CosmeticRef.upgradeProp[i].value;
                nextPropList.Add(t2);
            }
        }
    }
}
