/*
 * The main screen's better-item popup: the bag's item that beats what is worn (or can be used), as
 * an item cell and its name; the button wears or uses it, close hides it, and it hides once the
 * item has left the bag.
 */
using UnityEngine;

public class BetterItemTip : MonoBehaviour
{
    public ItemUI item;
    public UILabel itemName;
    public GameObject useBtn;
    public GameObject closeBtn;

    protected EquipmentInfo curInfo;

    void Awake()
    {
        if (useBtn != null) UIEventListener.Get(useBtn).onClick = OnClickUse;
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = delegate(GameObject _obj) { gameObject.SetActive(false); };
    }

    public void FillNewItem(EquipmentInfo _info)
    {
        curInfo = _info;
        if (item != null) item.FillInfo(_info);
        if (itemName != null) itemName.text = _info.ItemStrColor + _info.ItemName;
    }

    /// <summary>
    /// 提示的物品已不在背包（用掉、穿上）时关闭
    /// </summary>
    public void CheckItemHadUse()
    {
        if (curInfo == null || !GameCenter.inventoryMng.BackPackDictionary.ContainsKey(curInfo.InstanceID))
        {
            gameObject.SetActive(false);
        }
    }

    protected void OnClickUse(GameObject _obj)
    {
        if (curInfo.Slot > InventoryConst.INVALID_SLOT)
        {
            GameCenter.inventoryMng.C2S_ReplaceItem(curInfo);
        }
        else
        {
            GameCenter.inventoryMng.C2S_UseItem(curInfo);
        }
        gameObject.SetActive(false);
    }
}
