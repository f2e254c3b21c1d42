/*
 * Turns server message records into plain holders for the guild screens. Each holder has one
 * constructor per message type, and each constructor fills only the fields that message carries,
 * so the other fields keep their defaults. For example, a GuildMemberData built from an applicant
 * entry has no position, donation or online state, while one built from the member list has no
 * profession. Numeric message fields are cast to int as they are copied. The invitation holder is
 * read-only after construction and falls back to empty strings when the message is null.
 */
using System.Collections.Generic;



using st.net.NetBase;

//公会数据



public class GuildMemberData : ActorData
{

    public ulong memberID;

    public string memberName = string.Empty;

    public int memberLv;

    public GuildMemPosition memberPosition = GuildMemPosition.MEMBER;

    public int donate;

    /// <summary>
    /// The member row reads this as seconds since 1970 when it works out how long the member has
    /// been offline.
    /// </summary>
    public int recentTime;

    public bool isFriend;

    public bool isOnline;

    /// <summary>
    /// Set only by the applicant-entry constructor; the applicant row uses it to look up the head
    /// icon.
    /// </summary>
    public int newMemberProf;

    public GuildMemberData()
    {

    }

    /// <summary>
    /// Friend and online flags are true only when the state value is exactly 1, so any other value
    /// reads as false; the post number is cast straight to the position enum.
    /// </summary>
    public GuildMemberData(guild_member_list info)
    {
        memberID = info.member_id;
        memberLv = (int)info.memberlevel;
        memberName = info.member_name;
        memberPosition = (GuildMemPosition)info.member_post;
        donate = (int)info.contribution;
        recentTime = (int)info.recentOnlineTime;
        isFriend = info.friends_state == 1;
        isOnline = info.online_state == 1;
    }

    /// <summary>
    /// An applicant entry carries no post, contribution or online state, so position stays MEMBER,
    /// donate stays 0 and isOnline stays false.
    /// </summary>
    public GuildMemberData(guild_members_entry_list info)
    {
        memberID = info.uid;
        memberLv = (int)info.lev;
        memberName = info.name;
        newMemberProf = (int)info.prof;
    }
}

public class GuildBuildingData : ActorData
{
    public int buildingID;

    public int buildingLv;

    public int exp;

    public int num;

    public string memberName = string.Empty;

    public string recordTime = string.Empty;

    public GuildBuildingData()
    {

    }

    public GuildBuildingData(guild_building_list info)
    {
        buildingID = (int)info.building_id;
        buildingLv = (int)info.building_lev;
        exp = (int)info.building_exp;
    }

    /// <summary>
    /// A donation record leaves buildingID, buildingLv and exp at 0; the donation time is formatted
    /// into a string once here, and the row shows that stored text.
    /// </summary>
    public GuildBuildingData(donation_record_list info)
    {
        memberName = info.donation_subscriber;
        recordTime = TimeStamp.TimeToChineseString((int)info.donation_time);
        num = (int)info.building_num;
    }
}

public class GuildDungeonData : ActorData
{

    public int dungeonId;
    public string name = string.Empty;
    public int openState;//副本开启状态
    public int curPercent;//当前进度
    public int challengeTimes;//挑战次数
    public int leftTime;//剩余时间
    public bool canEnter;//可进入
    public int guildProf;//公会玩家职业
    /// <summary>
    /// Created with the object, so it is never null even when the holder comes from a message
    /// without trophies.
    /// </summary>
    public System.Collections.Generic.List<guild_trophy_list> spoilsList = new System.Collections.Generic.List<guild_trophy_list>();
    public int damageRank;//伤害排名
    public int damage;//造成伤害数

    public GuildDungeonData()
    {
    }

    public GuildDungeonData(guild_copy_list _data)
    {
        dungeonId = (int)_data.scene_id;
        openState = (int)_data.copy_open_state;
        curPercent = (int)_data.progress;
        challengeTimes = (int)_data.challenge_time;
        leftTime = (int)_data.remaining_time;
    }

    public GuildDungeonData(guild_copy_trophy_list _data)
    {
        dungeonId = (int)_data.scene_id;

        // Copies each trophy entry into this holder's own list instead of keeping the message's
        // list.
        for (int i = 0; i < _data.guild_trophy_list.Count; i++)
        {
            spoilsList.Add(_data.guild_trophy_list[i]);
        }
    }

    /// <summary>
    /// A ranking entry carries no scene id, so dungeonId stays 0 here.
    /// </summary>
    public GuildDungeonData(guild_copy_damage_ranking _data)
    {
        damageRank = (int)_data.ranking;
        name = _data.usr_name;
        damage = (int)_data.damage_num;
    }

    public GuildDungeonData(guild_copy_enter_list _data)
    {
        dungeonId = (int)_data.scene_id;
        // canEnter is true only when enter_state equals 1.
        canEnter = _data.enter_state == 1;
        name = _data.usr_name;
        guildProf = (int)_data.prof;
    }
}

/// <summary>
/// 公会3v3副本数据
/// </summary>
public class GuildNewDungeonData : ActorData
{
    /// <summary>
    /// 进度id
    /// </summary>
    public int indexId;

    /// <summary>
    /// 击杀波数
    /// </summary>
    public int killNum;

    /// <summary>
    /// 玩家id
    /// </summary>
    public ulong uid;

    /// <summary>
    /// 玩家职业
    /// </summary>
    public int playerProf;

    /// <summary>
    /// 名字
    /// </summary>
    public string name;

    /// <summary>
    /// 战力
    /// </summary>
    public int gs;

    /// <summary>
    /// 等级
    /// </summary>
    public int lev;

    /// <summary>
    /// 在线状态
    /// </summary>
    public bool state;
    /// <summary>
    /// 职位
    /// </summary>
    public int post;

    /// <summary>
    /// 是否匹配
    /// </summary>
    public int crudState;


    public GuildNewDungeonData()
    {
    }
    /// <summary>
    /// 转换副本信息
    /// </summary>
    /// <param name="_data"></param>
    public GuildNewDungeonData(guild_team_copy_list _data)
    {
        // Built from dungeon progress; the team fields stay at their defaults.
        indexId = (int)_data.scene_id;
        killNum = (int)_data.wave_number;
    }
    /// <summary>
    /// 转换队伍信息
    /// </summary>
    /// <param name="_data"></param>
    public GuildNewDungeonData(guild_team_list _data)
    {
        uid = _data.uid;
        playerProf = (int)_data.prof;
        name = _data.name;
        gs = (int)_data.gs;
        lev = (int)_data.lev;
        // Online only when the state value equals 1.
        state = _data.state == 1;
        post = (int)_data.post;
        crudState = (int)_data.crud_state;
    }


}

/// <summary>
/// 邀请入会数据
/// </summary>
public class GuildeInvitedData
{
    protected string userName;
    protected string guildeName;
    public GuildeInvitedData(pt_invite_join_guild_d119 _data)
    {
        // On a null message both names become empty strings, so UserName and GuildeName never
        // return null, and an error is logged.
        if (_data != null)
        {
            userName = _data.usr_name;
            guildeName = _data.guild_name;
        }
        else
        {
            userName = string.Empty;
            guildeName = string.Empty;
            UnityEngine.Debug.LogError("pt_invite_join_guild_d119拆箱失败");
        }
    }

    public string UserName
    {
        get { return userName; }
    }
    public string GuildeName
    {
        get { return guildeName; }
    }
}
