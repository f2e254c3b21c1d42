/*
 * A recharge reward row of the welfare tabs (CommonRewardMng keeps a list of them; none is built
 * in this slice).
 */
public class ChargeRewardInfo : CommonRewardInfoBase
{
}
