/*
 * One member of the player's team, as the server sent it.
 */
using st.net.NetBase;

public class TeamMenberInfo
{
    public team_member_list baseInfo;

    public TeamMenberInfo(team_member_list _info)
    {
        baseInfo = _info;
    }
}
