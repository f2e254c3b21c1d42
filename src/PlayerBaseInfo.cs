/*
 * A player character as the game shows it (the account's characters at login, the main player,
 * other players): name, class, camp, levels and values from PlayerBaseData, the class's config row
 * (PlayerCharConfig), the equipment the class wears by default and the buffs on it. Value changes
 * from the server come through ChangeValue and are told by OnBaseUpdate / OnPropertyUpdate. Its
 * mount as the scene sees it is kept once known.
 */
using System;
using System.Collections.Generic;

public class PlayerBaseInfo : ActorInfo
{
    /// <summary>
    /// 基础值变化（类型，新值，是否来自初始化）
    /// </summary>
    public Action<ActorBaseTag, int, bool> OnBaseUpdate;
    /// <summary>
    /// 属性值变化（类型，新值，是否来自初始化）
    /// </summary>
    public Action<ActorPropertyTag, int, bool> OnPropertyUpdate;
    /// <summary>
    /// 阵营变化
    /// </summary>
    public Action<int> OnCampUpdate;
    /// <summary>
    /// 职业默认装备（按部位）
    /// </summary>
    protected Dictionary<EquipSlot, EquipmentInfo> defaultDictionary = new Dictionary<EquipSlot, EquipmentInfo>();
    /// <summary>
    /// 身上的buff（buff配置ID → BuffInfo）
    /// </summary>
    protected FDictionary buffList = new FDictionary();
    protected MountInfo curMountInfo;

    protected PlayerBaseInfo()
    {
    }

    public PlayerBaseInfo(PlayerBaseData _data)
    {
        ProcessServerData(_data);
    }

    protected virtual PlayerBaseData serverData
    {
        get { return data as PlayerBaseData; }
        set { data = value; }
    }

    /// <summary>
    /// 采用服务器数据
    /// </summary>
    protected void ProcessServerData(PlayerBaseData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// 坐骑（场景中看到的）
    /// </summary>
    public MountInfo CurMountInfo
    {
        get { return curMountInfo; }
    }

    public void UpdateMount(MountInfo _info)
    {
        curMountInfo = _info;
    }

    /// <summary>
    /// 职业配置
    /// </summary>
    public PlayerConfig RefData
    {
        get { return ConfigMng.Instance.GetPlayerConfig(Prof); }
    }

    /// <summary>
    /// 服务器的数值更新：sort 1为属性，sort 2为基础值
    /// </summary>
    public virtual void ChangeValue(st.net.NetBase.property _value)
    {
        if (_value.sort == 1)
        {
            serverData.propertyValueDic[(ActorPropertyTag)_value.type] = (int)_value.data;
            if (OnPropertyUpdate != null)
            {
                OnPropertyUpdate((ActorPropertyTag)_value.type, (int)_value.data, false);
            }
        }
        else if (_value.sort == 2)
        {
            serverData.baseValueDic[(ActorBaseTag)_value.type] = (int)_value.data;
            if (OnBaseUpdate != null)
            {
                OnBaseUpdate((ActorBaseTag)_value.type, (int)_value.data, false);
            }
        }
    }

    /// <summary>
    /// 公会改名或加入、退出公会
    /// </summary>
    public void UpdateGuildName(string _name)
    {
        serverData.guildName = _name;
    }

    /// <summary>
    /// 公会名，没有公会为空串
    /// </summary>
    public string GuildName
    {
        get { return serverData.guildName; }
    }

    public virtual void CleanBuff()
    {
        buffList.Clear();
    }

    public FDictionary BuffList
    {
        get { return buffList; }
    }

    /// <summary>
    /// 服务器发来身上现有的buff
    /// </summary>
    public void UpdateBuff(List<st.net.NetBase.buff_list> _list)
    {
        buffList.Clear();
        for (int i = 0; i < _list.Count; i++)
        {
            buffList[(int)_list[i].buff_id] = new BuffInfo(_list[i]);
        }
    }

    /// <summary>
    /// 最大血量（属性HPLIMIT）
    /// </summary>
    public int MaxHP
    {
        get { return serverData.propertyValueDic.ContainsKey(ActorPropertyTag.HPLIMIT) ? serverData.propertyValueDic[ActorPropertyTag.HPLIMIT] : 0; }
    }

    /// <summary>
    /// 担任的阵营官职
    /// </summary>
    public CampLeaderTag CampLeaderID
    {
        get { return serverData.campLeaderID; }
    }

    public string Name
    {
        get { return serverData.name; }
    }

    public int PeakLv
    {
        get { return GetBaseValue(ActorBaseTag.PeakLv); }
    }

    public int VipLev
    {
        get { return GetBaseValue(ActorBaseTag.VipLevel); }
    }

    public int FightValue
    {
        get { return GetBaseValue(ActorBaseTag.FightValue); }
    }

    /// <summary>
    /// 军衔等级
    /// </summary>
    public int MilitaryLv
    {
        get { return GetBaseValue(ActorBaseTag.MilitaryLv); }
    }

    /// <summary>
    /// 创建角色界面展示的技能
    /// </summary>
    public int CreateAbilityID
    {
        get { return RefData == null ? 0 : RefData.create_skill; }
    }

    /// <summary>
    /// 星级特效
    /// </summary>
    public virtual string CurStarEffect
    {
        get
        {
            int curLv = ConfigMng.Instance.GetCurStarNumLv(serverData.starCount);
            StarPropertyRef curStarProp = curLv > 0 ? ConfigMng.Instance.GetStarPropertyRef(curLv) : null;
            return (curStarProp == null) ? string.Empty : curStarProp.effect;
        }
    }

    protected int GetBaseValue(ActorBaseTag _tag)
    {
        return serverData.baseValueDic.ContainsKey(_tag) ? serverData.baseValueDic[_tag] : 0;
    }

    /// <summary>
    /// 镶在_slot部位上的宝石，按本部位宝石的配置顺序
    /// </summary>
    public List<DiamondServerData> GetDiamondDataAlongSlot(EquipSlot _slot)
    {
        List<DiamondServerData> list = new List<DiamondServerData>();
        List<DiamondRef> gemList = ConfigMng.Instance.GetLevDiamondList((int)_slot);
        for (int i = 0; gemList != null && i < gemList.Count; i++)
        {
            DiamondServerData gem = serverData.diamondDataList.Find(delegate(DiamondServerData _gem) { return _gem.gemID == gemList[i].id; });
            if (gem != null)
            {
                list.Add(gem);
            }
        }
        return list;
    }
}
