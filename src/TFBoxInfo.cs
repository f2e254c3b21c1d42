/*
 * A box of the treasure pavilion: its server data and its state (being opened, open to take, or
 * not started). The state comes from the server and is set to Open when the countdown ends.
 */
using UnityEngine;

public class TFBoxInfo
{
    public enum State
    {
        Processing = 0, //开启中
        Open = 1,       //可领取
        Close = 2,      //未开启
    }

    public TFBoxServerData serverData;
    protected State curState;

    public TFBoxInfo(TFBoxServerData _data)
    {
        UpdateData(_data);
    }

    public void UpdateData(TFBoxServerData _data)
    {
        serverData = _data;
        curState = (State)_data.state;
    }

    public State CurState
    {
        get { return curState; }
        set { curState = value; }
    }

    /// <summary>
    /// 开启剩余秒数
    /// </summary>
    public int RemainTime
    {
        get { return Mathf.Max(0, serverData.remainTime - (int)(Time.realtimeSinceStartup - serverData.receiveTime)); }
    }
}
