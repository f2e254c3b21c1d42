/*
 * One seven-day or daily target of the player: its id, the progress and whether its reward was
 * taken, for a daily target whether it is done (state 1).
 */
using st.net.NetBase;

public class SevenTargetInfo
{
    protected int sevenID;
    protected int targetNum;
    protected bool hasReceive;

    public SevenTargetInfo(seven_day_target_rewards_list _data)
    {
        sevenID = (int)_data.rewards_id;
        targetNum = (int)_data.target_num;
        hasReceive = _data.state == 1;
    }

    public SevenTargetInfo(seven_day_target_info_list _data)
    {
        sevenID = (int)_data.target_id;
        targetNum = (int)_data.target_num;
        hasReceive = _data.state == 1;
    }

    public int SevenID
    {
        get { return sevenID; }
    }

    public int TargetNum
    {
        get { return targetNum; }
    }

    public bool HasReceive
    {
        get { return hasReceive; }
    }

    /// <summary>
    /// 每日目标的进度
    /// </summary>
    public int EveryTargetNum
    {
        get { return targetNum; }
    }

    /// <summary>
    /// 每日目标是否已完成
    /// </summary>
    public bool EveryTargetState
    {
        get { return hasReceive; }
    }
}
