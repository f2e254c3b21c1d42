/*
 * The single-recharge event: its time window (a start of 0 is closed) and its steps.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class SingleRechargeInfo
{
    protected SingleRechargeData serverData;

    public SingleRechargeInfo(SingleRechargeData _data)
    {
        serverData = _data;
    }

    public void Update(SingleRechargeData _data)
    {
        serverData = _data;
    }

    public int HasStart
    {
        get { return serverData.startTime; }
    }

    public int HasEnd
    {
        get { return serverData.endTime; }
    }

    public List<single_des> SingleRechargeList
    {
        get { return serverData.singles; }
    }
}
