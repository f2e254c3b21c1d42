/*
 * One step of the continuous-recharge event, by its diamond amount.
 */
using st.net.NetBase;

public class GMContinueRechargeData
{
    public int diamond;

    public GMContinueRechargeData(continu_recharge_des _data)
    {
        diamond = (int)_data.diamond;
    }
}
