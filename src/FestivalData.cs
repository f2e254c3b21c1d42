/*
 * The festival-login event as the server sent it.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class FestivalData
{
    public int startTime;
    public int endTime;
    public uint loginDays;
    public List<gift_des> gifts;

    /// <summary>
    /// The packet's start and end times are cast to int, while gifts shares the packet's list
    /// instead of copying it.
    /// </summary>
    public FestivalData(pt_loginact_info_d30c _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        loginDays = _pt.login_days;
        gifts = _pt.gifts;
    }
}
