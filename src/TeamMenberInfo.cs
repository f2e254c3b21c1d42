/*
 * One member of the player's team, as the server sent it last; a newer team message updates it
 * and tells OnBaseInfoUpdate.
 */
using System;
using st.net.NetBase;

public class TeamMenberInfo
{
    public team_member_list baseInfo;
    /// <summary>
    /// 队员信息更新了
    /// </summary>
    public Action OnBaseInfoUpdate;

    public TeamMenberInfo(team_member_list _info)
    {
        baseInfo = _info;
    }

    public void Update(team_member_list _info)
    {
        baseInfo = _info;
        if (OnBaseInfoUpdate != null)
        {
            OnBaseInfoUpdate();
        }
    }
}
