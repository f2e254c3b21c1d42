/*
 * The player's team and the teams nearby, as the server sends them (a member already listed is
 * updated in place), and the team requests: ask the teams nearby, join a team by its leader,
 * invite a player, advertise the team.
 */
using System;
using st.net.NetBase;

public class TeamMng
{
    /// <summary>
    /// 0 means no team; isInTeam reads this.
    /// </summary>
    protected int teamId = 0;
    /// <summary>
    /// Compared with the main player's id cast to uint in isLeader.
    /// </summary>
    protected uint leaderId = 0;
    /// <summary>
    /// Changed only through SetIsOpenByOtherWnd.
    /// </summary>
    protected bool openByOtherWnd = false;
    /// <summary>
    /// 队友，玩家ID(ulong)为键
    /// </summary>
    protected FDictionary teammatesDic = new FDictionary();
    /// <summary>
    /// 附近的队伍，队伍ID为键
    /// </summary>
    protected FDictionary nearTeam = new FDictionary();

    /// <summary>
    /// Raised after each team message, once teammatesDic has been rebuilt.
    /// </summary>
    public Action onTeammateUpdateEvent;
    /// <summary>
    /// Raised after each nearby-teams message, once nearTeam has been refilled.
    /// </summary>
    public Action onUpdateNearTeam;
    /// <summary>
    /// 其他界面打开快速组队时切到附近玩家
    /// </summary>
    public Action OpenTheQuickTeamEvent;

    /// <summary>
    /// With no manager yet, builds a new one. Otherwise it reuses GameCenter.teamMng, unregistering
    /// its two handlers before Init resets its state and registers them again, so they are not
    /// registered a second time.
    /// </summary>
    public static TeamMng CreateNew()
    {
        if (GameCenter.teamMng == null)
        {
            TeamMng mng = new TeamMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.teamMng.UnRegist();
            GameCenter.teamMng.Init();
            return GameCenter.teamMng;
        }
    }

    protected void Init()
    {
        // Init resets the team data but not the event fields, so subscribers stay attached across
        // CreateNew.
        teamId = 0;
        leaderId = 0;
        teammatesDic.Clear();
        nearTeam.Clear();
        MsgHander.Regist(0xD280, S2C_TeamInfo);
        MsgHander.Regist(0xD281, S2C_NearTeam);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD280, S2C_TeamInfo);
        MsgHander.UnRegist(0xD281, S2C_NearTeam);
    }

    public int TeamId
    {
        get { return teamId; }
    }

    /// <summary>
    /// 队长ID
    /// </summary>
    public uint LeaderId
    {
        get { return leaderId; }
    }

    public bool isInTeam
    {
        get { return teamId != 0; }
    }

    public bool isLeader
    {
        // Gives false when out of a team even if leaderId matches, because isInTeam is checked
        // first.
        get { return isInTeam && leaderId == (uint)GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID; }
    }

    public bool isOpenByOtherWnd
    {
        get { return openByOtherWnd; }
    }

    public FDictionary TeammatesDic
    {
        // Each team message puts a new dictionary here, so read this again after
        // onTeammateUpdateEvent instead of keeping the old one.
        get { return teammatesDic; }
    }

    public FDictionary NearTeam
    {
        // The same dictionary object is cleared and refilled by each nearby-teams message.
        get { return nearTeam; }
    }

    public void SetIsOpenByOtherWnd(bool _byOther)
    {
        openByOtherWnd = _byOther;
    }

    protected void S2C_TeamInfo(Pt _pt)
    {
        pt_team_info_d280 info = _pt as pt_team_info_d280;
        // Any other packet type is ignored, and no event is raised.
        if (info != null)
        {
            teamId = (int)info.team_id;
            leaderId = info.leader_id;
            // The old map is kept so members still in the team keep their TeamMenberInfo object
            // and its OnBaseInfoUpdate subscribers; members missing from the message are dropped.
            FDictionary oldDic = teammatesDic;
            teammatesDic = new FDictionary();
            for (int i = 0; i < info.team_member_list.Count; i++)
            {
                team_member_list member = info.team_member_list[i];
                // uid is cast to ulong here and when storing, so the lookup and the store use the
                // same key type.
                TeamMenberInfo mate = oldDic[(ulong)member.uid] as TeamMenberInfo;
                if (mate != null)
                {
                    // The member's own OnBaseInfoUpdate fires before the team-wide event below.
                    mate.Update(member);
                }
                else
                {
                    mate = new TeamMenberInfo(member);
                }
                // A uid listed twice in one message ends with its later data.
                teammatesDic[(ulong)member.uid] = mate;
            }
            if (onTeammateUpdateEvent != null)
            {
                onTeammateUpdateEvent();
            }
        }
    }

    protected void S2C_NearTeam(Pt _pt)
    {
        pt_near_team_d281 info = _pt as pt_near_team_d281;
        if (info != null)
        {
            // Every entry is rebuilt as a new NearTeamInfo; a team id listed twice keeps its later
            // entry.
            nearTeam.Clear();
            for (int i = 0; i < info.near_team_list.Count; i++)
            {
                NearTeamInfo team = new NearTeamInfo(info.near_team_list[i]);
                nearTeam[team.teamID] = team;
            }
            if (onUpdateNearTeam != null)
            {
                onUpdateNearTeam();
            }
        }
    }

    /// <summary>
    /// 请求附近的队伍
    /// </summary>
    public void C2S_NearTeam()
    {
        // The NEAR request carries no data, so it uses pt_action_d002 instead of the int action
        // packet.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)TeamAction.NEAR;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 申请加入队伍
    /// </summary>
    public void C2S_TeamJoin(uint _leaderID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)TeamAction.JOIN;
        // The leader's id goes in data.
        msg.data = _leaderID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 邀请组队
    /// </summary>
    public void C2S_TeamInvite(ulong _playerID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)TeamAction.INVITE;
        // The invited player's id goes in data.
        msg.data = _playerID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 发布组队（等级、战力、人数限制）
    /// </summary>
    public void C2S_AskReleaseTeam(int _lev, int _gs, int _num)
    {
        pt_req_release_team_d282 msg = new pt_req_release_team_d282();
        // Each limit is cast to uint; for example, level 30, power 5000 and 3 members are sent as
        // 30, 5000 and 3.
        msg.lev_limit = (uint)_lev;
        msg.gs_limit = (uint)_gs;
        msg.num_limit = (uint)_num;
        NetMsgMng.SendMsg(msg);
    }
}
