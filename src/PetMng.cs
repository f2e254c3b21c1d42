/*
 * The main player's pets: the list the server gives (by kind), the one chosen in the pet window,
 * summoning, recalling and teaching skill books; the pet out now in the scene, which qualities of
 * dropped items it picks up, and its pick-up requests; the pet function's red point (food held
 * and a pet not full).
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class PetMng
{
    /// <summary>
    /// 当前出战的宠物（场景中）
    /// </summary>
    public PetInfo CurPetInfo;
    /// <summary>
    /// 宠物界面选中的宠物
    /// </summary>
    public PetInfo CurChosePet;
    /// <summary>
    /// 宠物列表更新
    /// </summary>
    public Action OnGetPetEvent;
    /// <summary>
    /// 选中宠物前重置、选中宠物、学习技能书返回
    /// </summary>
    public Action OnInit;
    public Action OnChosePet;
    public Action OnReturnUse;
    public Action<PetInfo> OnBackCallImpro;

    /// <summary>
    /// 宠物（种类→PetInfo）
    /// </summary>
    protected FDictionary petDic = new FDictionary();
    /// <summary>
    /// 各品质（1起）的掉落是否拾取
    /// </summary>
    protected List<bool> pickupList = new List<bool>() { true, true, true };
    /// <summary>
    /// 各品质（1起）的装备是否回收
    /// </summary>
    protected List<bool> recoveryList = new List<bool>() { false, false, false };

    /// <summary>
    /// An existing GameCenter.petMng is reused: UnRegist drops its handlers and clears its pets and
    /// choices before Init registers again, so each handler stays registered once. The pickup and
    /// recovery settings survive the reuse because UnRegist does not touch them.
    /// </summary>
    public static PetMng CreateNew()
    {
        if (GameCenter.petMng == null)
        {
            PetMng res = new PetMng();
            res.Init();
            return res;
        }
        GameCenter.petMng.UnRegist();
        GameCenter.petMng.Init();
        return GameCenter.petMng;
    }

    protected void Init()
    {
        // As the handlers' casts show, 0xD1F0 carries the pet list and 0xD1F1 the result of a
        // skill book.
        MsgHander.Regist(0xD1F0, S2C_PetList);
        MsgHander.Regist(0xD1F1, S2C_UseBook);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD1F0, S2C_PetList);
        MsgHander.UnRegist(0xD1F1, S2C_UseBook);
        // Clearing the current and chosen pets means no pet from before the reuse survives it; the
        // window has nothing chosen until a new list arrives.
        CurPetInfo = null;
        CurChosePet = null;
        petDic.Clear();
    }

    public FDictionary PetDic
    {
        get { return petDic; }
    }

    public List<bool> PickupList
    {
        get { return pickupList; }
        // Replaces the whole list; IsNeedPickUp checks its length, so a shorter list turns off the
        // higher qualities.
        set { pickupList = value; }
    }

    public List<bool> RecoveryList
    {
        get { return recoveryList; }
        set { recoveryList = value; }
    }

    public bool IsNeedPickUp(int _quality)
    {
        // Qualities start at 1, so quality 2 reads pickupList[1]; 0, negatives and any quality
        // past the list's end give false, for example quality 4 with the default three entries.
        return _quality > 0 && _quality <= pickupList.Count && pickupList[_quality - 1];
    }

    /// <summary>
    /// 背包里有喂养宠物的物品
    /// </summary>
    public bool HaveFood
    {
        get
        {
            // With no inventory manager, the player counts as having no food.
            if (GameCenter.inventoryMng == null) return false;
            // Stops at the first feeding item whose count in the bag is above 0.
            foreach (PetGorwItemRef item in ConfigMng.Instance.GetPetMetrisRefTable().Values)
            {
                if (GameCenter.inventoryMng.GetNumberByType(item.itemId) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 宠物红点：有喂养物品且有已获得或出战的宠物未吃饱
    /// </summary>
    public void SetRedPointStepOne()
    {
        // The red point stays off unless food is held and at least one pet that is got or out is
        // not full; pets never got do not count.
        bool red = false;
        if (HaveFood)
        {
            foreach (PetInfo info in petDic.Values)
            {
                if ((info.IsActive || info.IsUsing) && !info.IsFull)
                {
                    red = true;
                }
            }
        }
        // Adding or removing on every call keeps the red point in step with the current pets and
        // bag.
        if (red)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Pet);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Pet);
        }
    }

    #region C2S
    public void C2S_AskPetList()
    {
        pt_action_d002 msg = new pt_action_d002();
        // The request carries only an action code and no data.
        msg.action = (int)MsgAcitonType.AskPetList;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 出战（ActivePet）或收回（CancelActivePet）种类为_prof的宠物
    /// </summary>
    public void C2S_ActivePetList(int _action, int _prof)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = _action;
        msg.data = (ulong)_prof;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 宠物_info学习技能书_bookID（skillBook）
    /// </summary>
    public void C2S_UseBooK(PetInfo _info, int _bookID)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = (int)MsgAcitonType.UsePetSkillBook;
        // Pets built from the server list carry instance id 0 and their kind as prof, so the pet
        // is identified here by its kind.
        msg.data_One = (ulong)_info.Prof;
        msg.data_Two = (ulong)_bookID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 宠物拾取掉落_id
    /// </summary>
    public void C2S_PetPickUp(ulong _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)MsgAcitonType.PetPickUp;
        // The drop's id travels in the message's data field.
        msg.data = _id;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region S2C
    /// <summary>
    /// 宠物列表：已有的宠物原地更新（界面按引用认选中的宠物）
    /// </summary>
    protected void S2C_PetList(Pt _pt)
    {
        pt_pet_list_d1f0 pt = _pt as pt_pet_list_d1f0;
        if (pt == null) return;
        // Only adds or updates: a kind missing from this message keeps its old entry, and no pet
        // is ever removed here.
        for (int i = 0; i < pt.pet_list.Count; i++)
        {
            int type = (int)pt.pet_list[i].type;
            PetInfo info = petDic[type] as PetInfo;
            if (info == null)
            {
                petDic[type] = new PetInfo(pt.pet_list[i]);
            }
            else
            {
                info.Update(pt.pet_list[i]);
            }
        }
        // The red point is worked out again after the update, so it sees the new states and
        // fullness before the listeners run.
        SetRedPointStepOne();
        if (OnGetPetEvent != null)
        {
            OnGetPetEvent();
        }
    }

    protected void S2C_UseBook(Pt _pt)
    {
        pt_pet_skill_d1f1 pt = _pt as pt_pet_skill_d1f1;
        if (pt == null) return;
        // The reply names the pet by its kind; for a kind not yet listed, the reply is dropped and
        // OnReturnUse does not fire.
        PetInfo info = petDic[(int)pt.type] as PetInfo;
        if (info == null) return;
        // The landing slot and new slots are stored before OnReturnUse, so listeners read
        // SkillIndex and SkillList already updated, even when the index is -1.
        info.UpdateSkill(pt.skill_index, pt.skill_list);
        if (OnReturnUse != null)
        {
            OnReturnUse();
        }
    }
    #endregion
}
