/*
 * The turning-wheel records as the server sent them.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class PlayCircleData
{
    public List<gamble_record_list> records;

    public PlayCircleData(pt_ret_gamble_record_e12a _pt)
    {
        records = _pt.records;
    }
}
