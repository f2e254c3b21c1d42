/*
 * The festival-login event: its time window (a start of 0 is closed), the days logged in and the
 * gift of each day (gift_des.type is the day).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class FestivalInfo
{
    protected FestivalData serverData;

    public FestivalInfo(FestivalData _data)
    {
        serverData = _data;
    }

    public void Update(FestivalData _data)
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

    public uint LoginDays
    {
        get { return serverData.loginDays; }
    }

    public List<gift_des> FestivalList
    {
        get { return serverData.gifts; }
    }
}
