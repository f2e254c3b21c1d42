/*
 * A recharge-rank reward row, by the first rank it covers.
 */
using st.net.NetBase;

public class GMChargeRankData
{
    public int startRank;

    public GMChargeRankData(recharge_rank_list _data)
    {
        startRank = (int)_data.start_rank;
    }
}
