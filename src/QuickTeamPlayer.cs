/*
 * One member row of the team chosen in the quick-team window: profession, name and level.
 */
using UnityEngine;

public class QuickTeamPlayer : MonoBehaviour
{
    public UILabel occupation;
    public UILabel playerName;
    public UILabel level;

    public void SetInfo(SingleMember _member)
    {
        occupation.text = ConfigMng.Instance.GetPlayerConfig(_member.prof).name;
        playerName.text = _member.name;
        level.text = _member.lev.ToString();
    }
}
