/*
 * A treasure-chest preview item, by its item type (its id in the preview).
 */
using st.net.NetBase;

public class GMTreasureActiveOneData
{
    public int treasureRewardId;

    public GMTreasureActiveOneData(treasure_rewards_info _data)
    {
        treasureRewardId = (int)_data.treasure_rewards_type;
    }
}
