/*
 * A gift (by treasureThreeRewardId) or a rank (by treasureThreeRankId) of the luxury-gift event.
 */
using st.net.NetBase;

public class GMTreasureActiveThreeData
{
    public int treasureThreeRewardId;
    public int treasureThreeRankId;

    public GMTreasureActiveThreeData(extreme_luxury_gift_info _data)
    {
        treasureThreeRewardId = (int)_data.id;
    }

    public GMTreasureActiveThreeData(extreme_ranklist _data)
    {
        treasureThreeRankId = (int)_data.rank;
    }
}
