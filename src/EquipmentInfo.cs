/*
 * The item model: an item the player holds (built from the server's item record) or an item shown
 * by its config id alone (a reward, a cost, a default equipment). Names, icon, family, slot and
 * base values come from the equipment table; count, place, strengthen level, star and random props
 * from the server. The forge values (star-up cost, GS with star and strengthen bonus) and the red
 * point checks are worked out from the star, improve and random prop tables.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Config getters read refData and fall back to 0, empty, NORMAL or None when the id has no row;
/// server getters read serverData and give 0 for an item built from a config id alone.
/// </summary>
public class EquipmentInfo
{
    protected EquipmentRef refData;
    protected EquipmentServerData serverData;
    /// <summary>
    /// eid is the config id, instanceID the server's item id (0 for config-only items), and
    /// stackCurCount the stack count.
    /// </summary>
    protected int eid;
    protected int instanceID;
    protected int stackCurCount;

    /// <summary>
    /// 星级颜色，每10星一档
    /// </summary>
    protected static Color[] starColors = new Color[] { new Color(1f, 0.85f, 0.2f), new Color(0.3f, 0.9f, 0.3f), new Color(0.3f, 0.6f, 1f), new Color(0.75f, 0.35f, 1f), new Color(1f, 0.5f, 0.1f) };
    /// <summary>
    /// 品质颜色，品质1起
    /// </summary>
    protected static string[] qualityColors = new string[] { "[ffffff]", "[ffffff]", "[58d849]", "[4fb4ff]", "[c35bff]", "[ff9a27]", "[ff3b3b]" };

    /// <summary>
    /// A config-only item with count 1 and instance id 0.
    /// </summary>
    public EquipmentInfo(int _eid, EquipmentBelongTo _belongTo)
        : this(_eid, 0, 1, _belongTo)
    {
    }

    public EquipmentInfo(int _eid, int _num, EquipmentBelongTo _belongTo)
        : this(_eid, 0, _num, _belongTo)
    {
    }

    public EquipmentInfo(int _eid, int _num, bool _isBind, EquipmentBelongTo _belongTo)
        : this(_eid, 0, _num, _belongTo)
    {
    }

    /// <summary>
    /// Every config-only constructor ends here; serverData stays null, so all server values read 0.
    /// </summary>
    public EquipmentInfo(int _eid, int _instanceID, int _num, EquipmentBelongTo _belongTo)
    {
        eid = _eid;
        refData = ConfigMng.Instance.GetEquipmentRef(eid);
        instanceID = _instanceID;
        stackCurCount = _num;
    }

    /// <summary>
    /// From a server record: the config id is its etype, the instance id its eid and the count its
    /// num.
    /// </summary>
    public EquipmentInfo(item_des _info)
    {
        serverData = new EquipmentServerData(_info);
        eid = serverData.etype;
        refData = ConfigMng.Instance.GetEquipmentRef(eid);
        instanceID = serverData.eid;
        stackCurCount = serverData.num;
    }

    /// <summary>
    /// 查看详情的物品（不在背包中）
    /// </summary>
    public EquipmentInfo(item_des _info, bool _isDetail)
        : this(_info)
    {
        if (_isDetail)
        {
            // Position 0 marks the item as not in the bag, so Postion reads 0 in a detail view.
            serverData.epos = 0;
        }
    }

    public static Color GetStarColor(int _star)
    {
        // Ten stars per color band: 0 to 10 give index 0, 11 to 20 give 1, 25 gives 2, and 41 and
        // up all take the last color.
        int index = _star <= 0 ? 0 : (_star - 1) / 10;
        return starColors[Mathf.Clamp(index, 0, starColors.Length - 1)];
    }

    #region 配置数据
    public int EID { get { return eid; } }

    public string ItemName { get { return refData == null ? string.Empty : refData.name; } }

    public string IconName { get { return refData == null ? string.Empty : refData.item_res; } }

    public int Quality { get { return refData == null ? 0 : refData.quality; } }

    /// <summary>
    /// The quality indexes qualityColors with clamping: qualities 0 and 1 share the first tag, and
    /// any quality above 6 takes the last.
    /// </summary>
    public string ItemStrColor { get { return qualityColors[Mathf.Clamp(Quality, 0, qualityColors.Length - 1)]; } }

    public EquipSlot Slot { get { return refData == null ? EquipSlot.None : refData.slot; } }

    public EquipmentFamily Family { get { return refData == null ? EquipmentFamily.NORMAL : refData.family; } }

    /// <summary>
    /// 道具小类（203宝箱，207挂机箱）
    /// </summary>
    public int OldSort { get { return refData == null ? 0 : refData.sort; } }

    public int UseReqLevel { get { return refData == null ? 0 : refData.req_lev; } }

    /// <summary>
    /// 职业需求，0为通用
    /// </summary>
    public int NeedProf { get { return refData == null ? 0 : refData.req_prof; } }

    public int BaseGS { get { return refData == null ? 0 : refData.gs; } }

    public int ServerResID { get { return refData == null ? 0 : refData.serverResId; } }

    /// <summary>
    /// 回收单价
    /// </summary>
    public int Price { get { return refData == null ? 0 : refData.price; } }

    public string FamilyName { get { return refData == null ? string.Empty : refData.familyName; } }

    /// <summary>
    /// 装备等级
    /// </summary>
    public int PropLv { get { return UseReqLevel; } }

    /// <summary>
    /// 快速购买单价（钻石）
    /// </summary>
    public int QuickBuy { get { return refData == null ? 0 : refData.quickBuy; } }

    public int SynthesisItemID { get { return refData == null ? 0 : refData.synthesisItem; } }

    public OpenShow CurOpenShow { get { return refData == null ? OpenShow.None : refData.openShow; } }

    /// <summary>
    /// With no row a new empty list is returned on each call; with a row the config's own list is
    /// returned, so changing it changes the config.
    /// </summary>
    public List<AttributePair> AttributePairList { get { return refData == null ? new List<AttributePair>() : refData.attributes; } }
    #endregion

    #region 服务端数据
    public int InstanceID { get { return instanceID; } }

    public int StackCurCount { get { return stackCurCount; } }

    /// <summary>
    /// 位置，0不在背包，10000以上穿在身上
    /// </summary>
    public int Postion { get { return serverData == null ? 0 : serverData.epos; } }

    /// <summary>
    /// 强化等级
    /// </summary>
    public int LV { get { return serverData == null ? 0 : serverData.Lev; } }

    public int Star { get { return serverData == null ? 0 : serverData.star; } }

    /// <summary>
    /// The four random prop ids; an id of 0 means no prop, and GS skips it.
    /// </summary>
    public int EquOne { get { return serverData == null ? 0 : serverData.equOne; } }

    public int EquTwo { get { return serverData == null ? 0 : serverData.equTwo; } }

    public int EquThree { get { return serverData == null ? 0 : serverData.equThree; } }

    public int EquFour { get { return serverData == null ? 0 : serverData.equFour; } }
    #endregion

    #region 锻造
    /// <summary>
    /// Looked up anew on every read by the current star; each StarUp getter does its own lookup.
    /// </summary>
    protected StarLevelRef CurStarRef { get { return ConfigMng.Instance.GetStarLevelRef(Star); } }

    /// <summary>
    /// A star with no row reads as item, count and cost 0, which also makes IsSatisfyStarUp false.
    /// </summary>
    public int StarUpNeedItem { get { return CurStarRef == null ? 0 : CurStarRef.needItem; } }

    public int StarUpNeedNumb { get { return CurStarRef == null ? 0 : CurStarRef.needNum; } }

    public int StarUpCost { get { return CurStarRef == null ? 0 : CurStarRef.cost; } }

    /// <summary>
    /// 使用效果
    /// </summary>
    public EquipActionType ActionType { get { return refData == null ? EquipActionType.none : refData.action; } }

    /// <summary>
    /// 得到时可弹出更好物品提示
    /// </summary>
    public bool IsCanTip { get { return refData != null && refData.isTip; } }

    /// <summary>
    /// 限时物品（得到后要等一段时间才能用）
    /// </summary>
    public bool IsNeedCountTime { get { return serverData != null && serverData.getTime > 0; } }

    /// <summary>
    /// 限时物品还要等的秒数
    /// </summary>
    public int CountTime { get { return serverData == null ? 0 : Mathf.Max(0, (int)serverData.countTime - (int)Time.time); } }

    /// <summary>
    /// 比_other战力高
    /// </summary>
    public bool IsBetter(EquipmentInfo _other)
    {
        // A null other counts as worse, and an equal GS is not better.
        return _other == null || GS > _other.GS;
    }

    /// <summary>
    /// 战力：基础战力按星级和强化加成，再加上随机属性战力（也按星级加成）
    /// </summary>
    public int GS
    {
        get
        {
            // The star row's propRate, or 0 when the star has no row.
            float starRate = CurStarRef == null ? 0 : CurStarRef.propRate;
            int gs = EquipGs;
            int[] props = new int[] { EquOne, EquTwo, EquThree, EquFour };
            for (int i = 0; i < props.Length; i++)
            {
                // Ids of 0 or less are not looked up, and an id with no row adds nothing.
                RandPropRef prop = props[i] > 0 ? ConfigMng.Instance.GetRandPropRef(props[i]) : null;
                if (prop != null)
                {
                    // Each prop adds its gs raised by the star rate and truncated: gs 100 at rate
                    // 0.5 adds 150, and gs 33 adds 49.5, truncated to 49.
                    gs += (int)(prop.gs * starRate + prop.gs);
                }
            }
            return gs;
        }
    }

    /// <summary>
    /// 不计随机属性的战力：基础战力按星级和强化加成
    /// </summary>
    public int EquipGs
    {
        get
        {
            float starRate = CurStarRef == null ? 0 : CurStarRef.propRate;
            ImproveRef improve = ConfigMng.Instance.GetImproveRef(LV);
            float improveRate = improve == null ? 0 : improve.addAttr;
            // Star and strengthen rates add together before the product is rounded up: base 100
            // with rates 0.25 and 0.5 gives 175, and base 33 gives 57.75, rounded up to 58.
            return Mathf.CeilToInt(BaseGS * (1 + starRate + improveRate));
        }
    }

    /// <summary>
    /// 可强化：本级有强化花费且金币足够
    /// </summary>
    public bool IsSatisfyStreng
    {
        get
        {
            // The row for the current strengthen level holds the cost of the next step; no row or
            // a cost of 0 means it cannot be strengthened.
            ImproveRef improve = ConfigMng.Instance.GetImproveRef(LV);
            // Gold is read from the main player, which must exist.
            return improve != null && improve.cost > 0 && GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= improve.cost;
        }
    }

    /// <summary>
    /// 可升星：品质够、未满星、材料和金币足够
    /// </summary>
    public bool IsSatisfyStarUp
    {
        get
        {
            // The para row read here caps Star; without that row star-up is never possible.
            ParaConfigRef maxStar = ConfigMng.Instance.GetParaRef(128);
            // Example: quality 3, star 4 under a cap of 10, 5 materials held for 5 needed and
            // enough gold gives true; quality 2 is false at once.
            return Quality >= 3 && maxStar != null && Star < maxStar.val && StarUpNeedItem > 0
                && GameCenter.inventoryMng.GetNumberByType(StarUpNeedItem) >= StarUpNeedNumb
                && GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= StarUpCost;
        }
    }

    /// <summary>
    /// 可镶嵌：背包里有本部位宝石的养成材料
    /// </summary>
    public bool IsInlayCanUpdate
    {
        get
        {
            // Gems are listed by the slot's number; a null list gives false.
            List<DiamondRef> gems = ConfigMng.Instance.GetLevDiamondList((int)Slot);
            if (gems == null)
            {
                return false;
            }
            for (int i = 0; i < gems.Count; i++)
            {
                // Entries with item 0 or less are skipped, and one held material is enough for
                // true.
                if (gems[i].item > 0 && GameCenter.inventoryMng.GetNumberByType(gems[i].item) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion
}
