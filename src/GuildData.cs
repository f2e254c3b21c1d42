/*
 * A guild as the server describes it: an entry of the guild list, or the public information of
 * the player's own guild.
 */
using st.net.NetBase;

public class GuildData
{
    public int guildId;
    public string guildName = string.Empty;
    public string chairmanName = string.Empty;
    public int guildLv;
    public int memberNum;
    public int guildRank;
    public int guildExp;
    public int guildRes;
    public string notice = string.Empty;
    /// <summary>
    /// 今日已捐献次数
    /// </summary>
    public int donateTimes;
    /// <summary>
    /// 自动审批（申请者无需审批即可加入）
    /// </summary>
    public bool autoApprove;

    public GuildData(guild_info_list _info)
    {
        guildId = (int)_info.guild_id;
        guildName = _info.guild_name;
        guildLv = (int)_info.guild_lev;
        memberNum = (int)_info.member_num;
        chairmanName = _info.chairman_name;
    }

    public GuildData(pt_guild_commonality_d114 _info)
    {
        guildId = (int)_info.guild_id;
        guildName = _info.guild_name;
        chairmanName = _info.chairman_name;
        guildLv = (int)_info.guild_lev;
        guildRank = (int)_info.guild_rank;
        guildExp = (int)_info.guild_exp;
        guildRes = (int)_info.guild_res;
        memberNum = (int)_info.member_num;
        notice = _info.notice;
        donateTimes = (int)_info.donate_times;
        autoApprove = _info.apply_state == 1;
    }
}
