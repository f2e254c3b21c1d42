/*
 * A treasure pavilion box as the server sent it, with the moment it arrived so the seconds left to
 * open it can be counted down.
 */
using UnityEngine;
using st.net.NetBase;

public class TFBoxServerData
{
    public uint id;
    public uint getTime;
    public int state;
    public int remainTime;
    public float receiveTime;

    public TFBoxServerData(royal_box_list _info)
    {
        id = _info.id;
        getTime = _info.get_time;
        state = (int)_info.state;
        remainTime = (int)_info.remain_time;
        receiveTime = Time.realtimeSinceStartup;
    }
}
