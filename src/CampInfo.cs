/*
 * The main player's camp in the country war: which camp defends and the war's fight state; and
 * the rank's activity: rank exp and the next rank's need, today's honour and its most, the prize.
 */
public class CampInfo
{
    protected int defCamp;
    protected int fightState;
    protected int curMilitaryExp;
    protected int needMilitaryExp;
    protected int curHonorToday;
    protected int maxHonorToday;
    protected bool canGetPrize;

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

    public void Update(pt_camp_activity_d0c2 _info)
    {
        curMilitaryExp = (int)_info.military_exp;
        needMilitaryExp = (int)_info.need_exp;
        curHonorToday = (int)_info.honor_today;
        maxHonorToday = (int)_info.honor_max;
        canGetPrize = _info.prize == 1;
    }

    public int CurMilitaryExp
    {
        get { return curMilitaryExp; }
    }

    public int NeedMilitaryExp
    {
        get { return needMilitaryExp; }
    }

    public int CurHonorToday
    {
        get { return curHonorToday; }
    }

    public int MaxHonorToday
    {
        get { return maxHonorToday; }
    }

    /// <summary>
    /// 军衔俸禄可领取
    /// </summary>
    public bool CanGetPrize
    {
        get { return canGetPrize; }
    }
}
