/*
 * One gem set in a player's equipment: the gem's id and level, and its diamond row.
 */
public class DiamondServerData
{
    public int gemID;
    public int gemLev;

    public DiamondServerData(int _gemID, int _gemLev)
    {
        gemID = _gemID;
        gemLev = _gemLev;
    }

    public int Lv
    {
        get { return gemLev; }
    }

    public DiamondRef LocalData
    {
        get { return ConfigMng.Instance.GetDiamondRef(gemID); }
    }
}
