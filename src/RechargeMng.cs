/*
 * Recharge prompts: when the player lacks diamonds, message 137 offers to go to the recharge
 * window (CHARGEVIP).
 */
public class RechargeMng
{
    public static RechargeMng CreateNew()
    {
        if (GameCenter.rechargeMng == null)
        {
            return new RechargeMng();
        }
        return GameCenter.rechargeMng;
    }

    /// <summary>
    /// 钻石不足，提示充值
    /// </summary>
    public void TipRechargeDiamond()
    {
        GameCenter.messageMng.AddClientMsg(137,
            delegate(object[] a)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
            },
            delegate(object[] a)
            {
            });
    }
}
