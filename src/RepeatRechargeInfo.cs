/*
 * The repeat-recharge event: its time window (a start of 0 is closed), the recharges counted
 * (ClientNum), the times picked and the times it may be picked.
 */
public class RepeatRechargeInfo
{
    protected RepeatRechargeData serverData;

    public RepeatRechargeInfo(RepeatRechargeData _data)
    {
        serverData = _data;
    }

    public void Update(RepeatRechargeData _data)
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

    public int ClientNum
    {
        get { return serverData.num; }
    }

    public int PickTimes
    {
        get { return serverData.pickTimes; }
    }

    public int RepeatTimes
    {
        get { return serverData.repeatTimes; }
    }
}
