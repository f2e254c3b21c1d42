/*
 * The artifact forge: sends the forge of a bag equipment (by its instance id) and, when the bag
 * answers with its change, tells the forge window the pick is done (OnInitEvent) and to show the
 * new counts (OnChangeEvent).
 */
public class ArtifactMng
{
    /// <summary>
    /// 锻造后背包变化，刷新神器与材料
    /// </summary>
    public System.Action OnChangeEvent;
    /// <summary>
    /// 锻造完成，清除所选装备
    /// </summary>
    public System.Action OnInitEvent;

    public static ArtifactMng CreateNew()
    {
        return new ArtifactMng();
    }

    /// <summary>
    /// 锻造：发送要锻造的装备实例ID，等背包的回应
    /// </summary>
    public void C2S_EquireForge(int _instanceID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)ActionType.ActionTypeArtifactForge;
        msg.data = (ulong)_instanceID;
        NetMsgMng.SendMsg(msg);
        GameCenter.inventoryMng.OnBackpackUpdate -= S2C_Forged;
        GameCenter.inventoryMng.OnBackpackUpdate += S2C_Forged;
    }

    protected void S2C_Forged()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= S2C_Forged;
        if (OnInitEvent != null) OnInitEvent();
        if (OnChangeEvent != null) OnChangeEvent();
    }
}
