/*
 * The repeat-recharge event as the server sent it.
 */
public class RepeatRechargeData
{
    public int startTime;
    public int endTime;
    public int num;
    public int pickTimes;
    public int repeatTimes;

    /// <summary>
    /// Copies each packet field with an int cast, so RepeatRechargeInfo.Update swaps in a whole new
    /// object rather than editing this one.
    /// </summary>
    public RepeatRechargeData(pt_repeat_recharge_info_d303 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        num = (int)_pt.num;
        pickTimes = (int)_pt.pick_times;
        repeatTimes = (int)_pt.repeat_times;
    }
}
