/*
 * One gem set in a player's equipment: the gem's id and level.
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
}
