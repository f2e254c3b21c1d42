/*
 * A consume-rank reward row, by the first rank it covers.
 */
using st.net.NetBase;

public class GMConsumeRankData
{
    public int startRank;

    public GMConsumeRankData(consume_rank_list _data)
    {
        startRank = (int)_data.start_rank;
    }
}
