/*
 * One player on a ranking list: the list it comes from, the place, id, name, camp and guild, and
 * the values the list ranks by (fighting power, level or the list's own count, a further property).
 */
using st.net.NetBase;

public class RankingInfo
{
    public RankingDataType myRankingDataType;
    public int Rank;
    public ulong RankID;
    public string RankName = string.Empty;
    public int RankCamp;
    public string RankGuild = string.Empty;
    public long RankGS;
    public int RankLev;
    public int RankProp;

    public RankingInfo(RankingDataType _type, ranklist _data)
    {
        myRankingDataType = _type;
        Rank = (int)_data.rank;
        RankID = _data.uid;
        RankName = _data.name;
        RankCamp = (int)_data.camp;
        RankGuild = _data.guild_name;
        RankGS = _data.fighting;
        RankLev = (int)_data.lev;
        RankProp = (int)_data.prop;
    }
}
