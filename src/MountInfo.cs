/*
 * A player's mount (MountData) and its owner: what it looks like and whether it is ridden; for
 * the main player also whether it can level up (a next MOUNT row and the feed in the bag) or an
 * equipment slot can (a next monutequipment row the mount's level allows and its items in the
 * bag).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class MountInfo
{
    protected MountData serverData;
    protected PlayerBaseInfo owner;

    public MountInfo(MountData _data, PlayerBaseInfo _owner)
    {
        serverData = _data;
        owner = _owner;
    }

    /// <summary>
    /// 预览：物品_itemId幻化的坐骑，装备等级同_eqLevels
    /// </summary>
    public MountInfo(int _itemId, int[] _eqLevels, PlayerBaseInfo _owner)
    {
        MountIllusionRef illusion = ConfigMng.Instance.GetMountIllusionRefByItemID(_itemId);
        serverData = new MountData(illusion == null ? 0 : illusion.id, _eqLevels);
        owner = _owner;
    }

    public void Update(MountData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// 场景中骑乘的变化
    /// </summary>
    public void Update(pt_broadcast_ride_info_e114 _pt)
    {
        serverData.curSkin = (int)_pt.currskin;
        serverData.isRiding = _pt.ride_state == 1;
    }

    /// <summary>
    /// 一项值变化（MountPropChangeType）
    /// </summary>
    public void UpdateMountInfo(int _type, int _num)
    {
        serverData.SetProp(_type, _num);
    }

    public void UpdateMountSkin(List<skin_list> _skins)
    {
        serverData.skins = _skins;
    }

    public int Level
    {
        get { return serverData.level; }
    }

    public int CurSkin
    {
        get { return serverData.curSkin; }
    }

    /// <summary>
    /// 各部位装备的等级（MountEqPosition）
    /// </summary>
    public int[] EqDic
    {
        get { return serverData.eqLevels; }
    }

    /// <summary>
    /// 拥有的皮肤
    /// </summary>
    public List<skin_list> SkinChangeList
    {
        get { return serverData.skins; }
    }

    /// <summary>
    /// 可以升级：有下一级，背包里有喂养一次的物品
    /// </summary>
    public bool CanLevelUp
    {
        get
        {
            MountRef cur = ConfigMng.Instance.GetMountRef(Level);
            if (cur == null || ConfigMng.Instance.GetMountRef(Level + 1) == null) return false;
            return GameCenter.inventoryMng.GetNumberByType(cur.item) >= cur.itemNum;
        }
    }

    /// <summary>
    /// 有装备可以升级：下一级坐骑等级够，背包里物品够
    /// </summary>
    public bool CanUpEq
    {
        get
        {
            foreach (MountequipRef item in ConfigMng.Instance.GetMountEqRefTable().Values)
            {
                if (item.level == serverData.eqLevels[item.position] + 1 && item.needLev <= Level
                    && GameCenter.inventoryMng.GetNumberByType(item.item) >= item.itemNum)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
