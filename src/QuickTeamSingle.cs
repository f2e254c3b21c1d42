/*
 * One row of the quick-team window's nearby teams: the leader's name and how many members the
 * team has. The window reads the team back with GetInfo when the row is clicked.
 */
using UnityEngine;

public class QuickTeamSingle : MonoBehaviour
{
    public UILabel leaderName;
    public UILabel memberNum;

    protected NearTeamInfo curInfo;

    public void SetInfo(NearTeamInfo _info)
    {
        curInfo = _info;
        leaderName.text = _info.LeaderName;
        memberNum.text = _info.memberList.Count.ToString();
    }

    public NearTeamInfo GetInfo()
    {
        return curInfo;
    }
}
