/*
 * The recharge and spend gift events as the server sent them.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class GiftRechargeData
{
    public int startTime;
    public int endTime;
    public int dayRecharge;
    public int daySpend;
    public int allRecharge;
    public int allSpend;
    /// <summary>
    /// Holds the gift steps of all four event kinds together; GiftRechargeInfo.GetGifts picks out
    /// one kind by its type field.
    /// </summary>
    public List<gift_des> gifts;

    /// <summary>
    /// Fills every field from the d304 packet, casting each time and amount to int.
    /// </summary>
    public GiftRechargeData(pt_gift_recharge_info_d304 _pt)
    {
        startTime = (int)_pt.startTime;
        endTime = (int)_pt.endTime;
        dayRecharge = (int)_pt.day_recharge;
        daySpend = (int)_pt.day_spend;
        allRecharge = (int)_pt.all_recharge;
        allSpend = (int)_pt.all_spend;
        gifts = _pt.gifts;
    }
}
