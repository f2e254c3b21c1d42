/*
 * The ancient relics, as far as this slice needs them: the request for the items each relic needs.
 */
public class RelicMng
{
    public static RelicMng CreateNew()
    {
        if (GameCenter.relicMng == null)
        {
            return new RelicMng();
        }
        return GameCenter.relicMng;
    }

    /// <summary>
    /// 请求遗物所需道具数量
    /// </summary>
    public void C2S_RequestNeedItemNum()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 1450;
        NetMsgMng.SendMsg(pt);
    }
}
