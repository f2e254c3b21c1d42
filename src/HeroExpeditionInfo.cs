/*
 * An expedition task of the player; a task in progress counts down to its end on the server clock.
 */
using st.net.NetBase;

public class HeroExpeditionInfo
{
    protected HeroExpeditionData serverData;

    public HeroExpeditionInfo(HeroExpeditionData _data)
    {
        serverData = _data;
    }

    public void UpdateTask(id_list _data)
    {
        serverData = new HeroExpeditionData(_data);
    }

    public void UpdateDoingTask(expedition_list _data)
    {
        serverData = new HeroExpeditionData(_data);
    }

    /// <summary>
    /// 剩余时间（秒），结束后为0
    /// </summary>
    public int TaskLeftTime
    {
        get { return UnityEngine.Mathf.Max(0, serverData.endTime - GameCenter.mainPlayerMng.CurTime); }
    }
}
