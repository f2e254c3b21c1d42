/*
 * One buff on a player, from the server (buff_list): its row of the buff table (name, icon,
 * description, gain or loss, shown to the player or not), its level and the seconds it has left,
 * counted down from when the server sent them. A buff without a time limit has no seconds left.
 */
using UnityEngine;
using st.net.NetBase;

public class BuffInfo
{
    protected int buffTypeID;
    protected int count;
    /// <summary>
    /// 结束的本地时间（秒），0为没有时限
    /// </summary>
    protected float endTime;

    public BuffInfo(buff_list _data)
    {
        buffTypeID = (int)_data.buff_id;
        count = (int)_data.lev;
        endTime = _data.time > 0 ? Time.realtimeSinceStartup + _data.time : 0f;
    }

    protected SkillBuffRef RefData
    {
        get { return ConfigMng.Instance.GetSkillBuffRef(buffTypeID); }
    }

    /// <summary>
    /// buff配置ID
    /// </summary>
    public int BuffTypeID
    {
        get { return buffTypeID; }
    }

    /// <summary>
    /// 等级（层数）
    /// </summary>
    public int Count
    {
        get { return count; }
    }

    /// <summary>
    /// 剩余秒数
    /// </summary>
    public int RestSeconds
    {
        get { return endTime > 0f ? Mathf.Max(0, Mathf.CeilToInt(endTime - Time.realtimeSinceStartup)) : 0; }
    }

    public string Name
    {
        get { return RefData == null ? string.Empty : RefData.name; }
    }

    public string IconName
    {
        get { return RefData == null ? string.Empty : RefData.icon; }
    }

    public string BuffDes
    {
        get { return RefData == null ? string.Empty : RefData.des; }
    }

    /// <summary>
    /// 增益（否则为减益）
    /// </summary>
    public bool Positive
    {
        get { return RefData != null && RefData.positive; }
    }

    /// <summary>
    /// 是否在界面上显示
    /// </summary>
    public bool ClientShow
    {
        get { return RefData != null && RefData.clientShow; }
    }
}
