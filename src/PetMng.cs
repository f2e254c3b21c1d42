/*
 * The main player's pet: the pet out now, which qualities of dropped items it picks up, and its
 * pick-up requests.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class PetMng
{
    /// <summary>
    /// 当前出战的宠物
    /// </summary>
    public PetInfo CurPetInfo;
    /// <summary>
    /// 各品质（1起）的掉落是否拾取
    /// </summary>
    protected List<bool> pickupList = new List<bool>() { true, true, true };

    public static PetMng CreateNew()
    {
        if (GameCenter.petMng == null)
        {
            return new PetMng();
        }
        GameCenter.petMng.CurPetInfo = null;
        return GameCenter.petMng;
    }

    public bool IsNeedPickUp(int _quality)
    {
        return _quality > 0 && _quality <= pickupList.Count && pickupList[_quality - 1];
    }

    /// <summary>
    /// 宠物拾取掉落_id
    /// </summary>
    public void C2S_PetPickUp(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)MsgAcitonType.PetPickUp;
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }
}
