/*
 * A limited-time gift bag, by id.
 */
using st.net.NetBase;

public class TimeLimitBagData
{
    public int bagId;

    public TimeLimitBagData(flash_gift_bag_list _data)
    {
        bagId = (int)_data.bag_id;
    }
}
