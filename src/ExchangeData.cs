/*
 * The exchange event as the server sent it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class ExchangeData
{
    public int startTime;
    public int endTime;
    public List<exchange_des> exchanges;

    public ExchangeData(pt_exchange_info_d30a _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        exchanges = _pt.exchanges;
    }
}
