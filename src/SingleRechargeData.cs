/*
 * The single-recharge event as the server sent it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class SingleRechargeData
{
    public int startTime;
    public int endTime;
    public List<single_des> singles;

    public SingleRechargeData(pt_single_recharge_info_d302 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        singles = _pt.singles;
    }
}
