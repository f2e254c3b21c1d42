/*
 * The exchange event: its time window (a start of 0 is closed).
 */
public class ExchangeInfo
{
    protected ExchangeData serverData;

    public ExchangeInfo(ExchangeData _data)
    {
        serverData = _data;
    }

    public void Update(ExchangeData _data)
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
}
