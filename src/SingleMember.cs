/*
 * One member of a team near the player: id, name, level and profession.
 */
using st.net.NetBase;

public class SingleMember
{
    public uint uid;
    public string name;
    public int lev;
    public int prof;

    public SingleMember(team_member_list _info)
    {
        uid = _info.uid;
        name = _info.name;
        lev = (int)_info.lev;
        prof = (int)_info.prof;
    }
}
