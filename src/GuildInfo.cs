/*
 * The player's own guild: its public data from the server, the player's post there and the
 * rights that post gives (AuthorityRef by post), and the lists GuildMng keeps for it (members,
 * applicants, donations, buildings, dungeons).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class GuildInfo
{
    /// <summary>
    /// UpdateNotice writes into this object, so the notice shown is the local one until
    /// UpdateServerData brings in a new GuildData.
    /// </summary>
    protected GuildData serverData;
    /// <summary>
    /// UpdatePosition is the only place that sets this, and it sets authority with it, so the post
    /// and its rights stay in step.
    /// </summary>
    protected GuildMemPosition myPosition;
    protected AuthorityRef authority;
    /// <summary>
    /// Each collection starts empty. The Update and Updata methods below replace the whole object
    /// with the caller's instead of merging, so later changes the caller makes to that object show
    /// up here too.
    /// </summary>
    protected FDictionary guildMemberDic = new FDictionary();
    protected List<GuildMemberData> newMemberList = new List<GuildMemberData>();
    protected List<GuildBuildingData> donateRecordList = new List<GuildBuildingData>();
    protected FDictionary buildingDic = new FDictionary();
    protected FDictionary dungeonDic = new FDictionary();
    /// <summary>
    /// Keyed by scene id; each value is a GuildDungeonData whose spoilsList GetGuildSpoils
    /// searches.
    /// </summary>
    protected FDictionary spoilsDic = new FDictionary();
    protected List<GuildDungeonData> damageList = new List<GuildDungeonData>();
    protected List<GuildDungeonData> dungeonStateList = new List<GuildDungeonData>();
    protected FDictionary newDungeonDic = new FDictionary();
    protected FDictionary dungeonPlayerDic = new FDictionary();

    public GuildInfo(GuildData _data)
    {
        serverData = _data;
        // A new guild info starts as a plain member with that post's rights until UpdatePosition
        // is called with the real post.
        UpdatePosition((int)GuildMemPosition.MEMBER);
    }

    public void UpdateServerData(GuildData _data)
    {
        serverData = _data;
    }

    /// <summary>
    /// These read the current serverData, so they follow the latest UpdateServerData.
    /// </summary>
    public int GuildId { get { return serverData.guildId; } }
    public string GuildName { get { return serverData.guildName; } }
    public string ChairmanName { get { return serverData.chairmanName; } }
    public int GuildLv { get { return serverData.guildLv; } }
    public int GuildRank { get { return serverData.guildRank; } }
    public int GuildExp { get { return serverData.guildExp; } }
    /// <summary>
    /// 公会资金
    /// </summary>
    public int GuildRes { get { return serverData.guildRes; } }
    public int MemberNum { get { return serverData.memberNum; } }
    public string Notice { get { return serverData.notice; } }
    /// <summary>
    /// 今日已捐献次数
    /// </summary>
    public int DonateTime { get { return serverData.donateTimes; } }
    /// <summary>
    /// 是否开启自动审批
    /// </summary>
    public bool GuildState { get { return serverData.autoApprove; } }

    public GuildMemPosition MyPosition { get { return myPosition; } }
    /// <summary>
    /// 我的职位拥有的权限
    /// </summary>
    public AuthorityRef Authority { get { return authority; } }

    public FDictionary GuildMemberDic { get { return guildMemberDic; } }
    public List<GuildMemberData> NewMemberList { get { return newMemberList; } }
    public List<GuildBuildingData> DonateRecordList { get { return donateRecordList; } }
    /// <summary>
    /// 组队副本中的队员
    /// </summary>
    public FDictionary DungeonPlayerDic { get { return dungeonPlayerDic; } }

    public void UpdatePosition(int _post)
    {
        // The same int is cast to the post and used as the AuthorityRef key, so both come from one
        // value.
        myPosition = (GuildMemPosition)_post;
        authority = ConfigMng.Instance.GetAuthority(_post);
    }

    public void UpdateNotice(string _notice)
    {
        // Edits the GuildData in place, so any other holder of that same object also sees the new
        // notice.
        serverData.notice = _notice;
    }

    public void UpdateGuildMember(FDictionary _dic)
    {
        guildMemberDic = _dic;
    }

    public void UpdateNewMember(List<GuildMemberData> _list)
    {
        newMemberList = _list;
    }

    public void UpdataDonateRecord(List<GuildBuildingData> _list)
    {
        donateRecordList = _list;
    }

    public void UpdataBuilding(FDictionary _dic)
    {
        buildingDic = _dic;
    }

    public void UpdataDungeonList(FDictionary _dic)
    {
        dungeonDic = _dic;
    }

    public void UpdataSpoils(FDictionary _dic)
    {
        spoilsDic = _dic;
    }

    public void UpdataDamage(List<GuildDungeonData> _list)
    {
        damageList = _list;
    }

    public void UpdataState(List<GuildDungeonData> _list)
    {
        dungeonStateList = _list;
    }

    public void UpdataNewDungeonList(FDictionary _dic)
    {
        newDungeonDic = _dic;
    }

    public void UpdataDungeonPlayer(FDictionary _dic)
    {
        dungeonPlayerDic = _dic;
    }

    public GuildBuildingData GetGuildBuildingDic(int _id)
    {
        // The as cast gives null when the stored value is not a GuildBuildingData.
        return buildingDic[_id] as GuildBuildingData;
    }

    public GuildNewDungeonData GetGuildNewDungeonDic(int _id)
    {
        return newDungeonDic[_id] as GuildNewDungeonData;
    }

    /// <summary>
    /// 该副本某件信物的排队信息（没有则为null）
    /// </summary>
    public guild_trophy_list GetGuildSpoils(int _sceneID, int _itemID)
    {
        GuildDungeonData data = spoilsDic[_sceneID] as GuildDungeonData;
        // A scene with no entry, or an entry of another type, stops here before the search.
        if (data == null) return null;
        // Find returns the first trophy whose item_id equals the id cast to uint, or the list's
        // default when none matches.
        return data.spoilsList.Find(x => x.item_id == (uint)_itemID);
    }
}
