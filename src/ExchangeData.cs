/*
 * The exchange event as the server sent it.
 */
public class ExchangeData
{
    public int startTime;
    public int endTime;

    public ExchangeData(pt_exchange_info_d30a _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
    }
}
