/*
 * A missed activity that can be bought back, from the server's record: its id, the times missed and
 * the price of one time in gold and in diamonds.
 */
using st.net.NetBase;

public class SystemFindBackItemInfo
{
    protected retrueve_info serverData;

    public SystemFindBackItemInfo(retrueve_info _data)
    {
        serverData = _data;
    }

    public int ID { get { return (int)serverData.id; } }

    public int SystemTimes { get { return (int)serverData.times; } }

    public int NeedCoin { get { return (int)serverData.coin; } }

    public int NeedDiamond { get { return (int)serverData.diamond; } }
}
