/*
 * One player on a ranking list: id, name and camp.
 */
public class RankingInfo
{
    public ulong RankID;
    public string RankName = string.Empty;
    public int RankCamp;
}
