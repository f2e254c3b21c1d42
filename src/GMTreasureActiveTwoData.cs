/*
 * A step of the all-server treasure event, by id.
 */
using st.net.NetBase;

public class GMTreasureActiveTwoData
{
    public int treasureTwoId;

    public GMTreasureActiveTwoData(all_people_info _data)
    {
        treasureTwoId = (int)_data.id;
    }
}
