/*
 * A team near the player: its id, its leader and its members.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class NearTeamInfo
{
    public int teamID;
    public uint leaderID;
    public List<SingleMember> memberList = new List<SingleMember>();

    public NearTeamInfo(near_team_list _info)
    {
        teamID = (int)_info.team_id;
        leaderID = _info.leader_id;
        // One SingleMember per entry of the server's member list, kept in the server's order.
        for (int i = 0; i < _info.team_member_list.Count; i++)
        {
            memberList.Add(new SingleMember(_info.team_member_list[i]));
        }
    }

    /// <summary>
    /// 队长名字
    /// </summary>
    public string LeaderName
    {
        get
        {
            // Takes the first member whose uid equals leaderID; with no such member, for example
            // an empty list, the name is an empty string.
            SingleMember leader = memberList.Find(delegate(SingleMember _member) { return _member.uid == leaderID; });
            return leader != null ? leader.name : string.Empty;
        }
    }
}
