/*
 * The recharge and spend gift events: the time window (a start of 0 is closed), the diamonds
 * recharged and spent today and in all, and the gift steps of each GmRechargeType.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class GiftRechargeInfo
{
    protected GiftRechargeData serverData;

    public GiftRechargeInfo(GiftRechargeData _data)
    {
        serverData = _data;
    }

    public void Update(GiftRechargeData _data)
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

    public int DayRecharge
    {
        get { return serverData.dayRecharge; }
    }

    public int DaySpend
    {
        get { return serverData.daySpend; }
    }

    public int AllRecharge
    {
        get { return serverData.allRecharge; }
    }

    public int AllSpend
    {
        get { return serverData.allSpend; }
    }

    public List<gift_des> DayRechargeList
    {
        get { return GetGifts(GmRechargeType.DayCharge); }
    }

    public List<gift_des> DaySpendList
    {
        get { return GetGifts(GmRechargeType.DaySpend); }
    }

    public List<gift_des> AllRechargeList
    {
        get { return GetGifts(GmRechargeType.AllCharge); }
    }

    public List<gift_des> AllSpendList
    {
        get { return GetGifts(GmRechargeType.AllSpend); }
    }

    protected List<gift_des> GetGifts(GmRechargeType _type)
    {
        return serverData.gifts.FindAll(delegate(gift_des temp) { return temp.type == (uint)_type; });
    }
}
