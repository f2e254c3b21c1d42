/*
 * The main player's camp in the country war: which camp defends and the war's fight state.
 */
public class CampInfo
{
    protected int defCamp;
    protected int fightState;

    public CampInfo(pt_camp_info_b109 _info)
    {
        defCamp = (int)_info.def_camp;
        fightState = (int)_info.fight_state;
    }

    /// <summary>
    /// 守方阵营
    /// </summary>
    public int DefCamp
    {
        get { return defCamp; }
    }

    public int FightState
    {
        get { return fightState; }
    }
}
