/*
 * The full-server recharge rank window (GUIType.FULLSERVICECHARE); only its type is used here.
 */
public class AllRechargeRankWnd : GUIBase
{
}
