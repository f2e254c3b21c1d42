/*
 * The icon of an item in a grid: its icon, its count (shown from two up) and its name in its
 * quality's colour; a click shows the item's tooltip, or calls back where the cell was made with a
 * callback. CreatNew makes a cell from the item cell view under a parent or a grid. The bag keeps
 * the ones it lays out when tidying.
 */
using UnityEngine;

public class ItemUI : MonoBehaviour
{
    public UISprite itemIcon;
    public UILabel itemCount;
    public UILabel itemName;
    /// <summary>
    /// 角标数字（强化等级、数量等，由使用的界面写）
    /// </summary>
    public UILabel strengthenLv;
    /// <summary>
    /// 使用的界面记下的位置与物品ID
    /// </summary>
    public int index;
    public int itemID;

    protected EquipmentInfo curInfo;
    protected bool showTooltip = true;
    protected UIEventListener.VoidDelegate onClick;

    /// <summary>
    /// 显示的物品，空格子为null
    /// </summary>
    public EquipmentInfo EQInfo
    {
        get { return curInfo; }
    }

    public EquipmentInfo equip
    {
        get { return curInfo; }
        set { curInfo = value; }
    }

    public static ItemUI CreatNew(Transform _parent)
    {
        return CreatNew(_parent, Vector3.zero, Vector3.one, true);
    }

    /// <summary>
    /// 在_parent下创建物品格子，_showTooltip为点击时是否显示物品提示
    /// </summary>
    public static ItemUI CreatNew(Transform _parent, Vector3 _pos, Vector3 _scale, bool _showTooltip = true)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "Item/ItemUI")) as GameObject;
        obj.transform.parent = _parent;
        obj.transform.localPosition = _pos;
        obj.transform.localScale = _scale;
        obj.SetActive(true);
        ItemUI item = obj.GetComponent<ItemUI>();
        item.showTooltip = _showTooltip;
        return item;
    }

    /// <summary>
    /// 在格子_grid的第_index格创建物品格子，点击时回调_onClick（为空时显示物品提示）
    /// </summary>
    public static ItemUI CreatNew(UIExGrid _grid, int _index, UIEventListener.VoidDelegate _onClick)
    {
        ItemUI item = CreatNew(_grid.transform, Vector3.zero, Vector3.one, true);
        item.name = _index.ToString();
        item.onClick = _onClick;
        _grid.Reposition();
        return item;
    }

    /// <summary>
    /// 点击时是否显示物品提示
    /// </summary>
    public bool ShowTooltip
    {
        set { showTooltip = value; }
    }

    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickItem;
    }

    /// <summary>
    /// 回收栏的格子：点击时把物品从回收列表取出
    /// </summary>
    public bool isrecycle;

    public bool IsEmtpy
    {
        get { return curInfo == null; }
    }

    public void FillInfo(EquipmentInfo _info)
    {
        curInfo = _info;
        if (itemIcon != null)
        {
            itemIcon.gameObject.SetActive(_info != null);
            if (_info != null) itemIcon.spriteName = _info.IconName;
        }
        if (itemCount != null)
        {
            itemCount.gameObject.SetActive(_info != null && _info.StackCurCount > 1);
            if (_info != null) itemCount.text = _info.StackCurCount.ToString();
        }
        if (itemName != null)
        {
            itemName.text = _info == null ? string.Empty : _info.ItemStrColor + _info.ItemName;
        }
    }

    /// <summary>
    /// 显示物品名字
    /// </summary>
    public void ShowName()
    {
        if (itemName != null) itemName.gameObject.SetActive(true);
    }

    /// <summary>
    /// 服务器下发了这件物品的详细数据：显示它，并在提示里显示
    /// </summary>
    public void GetItemDetailData(EquipmentInfo _info)
    {
        FillInfo(_info);
        if (showTooltip) ToolTipMng.ShowEquipmentTooltip(_info);
    }

    /// <summary>
    /// 只显示物品，_showTooltip为点击时是否显示物品提示
    /// </summary>
    public void JustFillInfo(EquipmentInfo _info, bool _showTooltip)
    {
        showTooltip = _showTooltip;
        FillInfo(_info);
    }

    protected void OnClickItem(GameObject _obj)
    {
        if (isrecycle && curInfo != null && GameCenter.inventoryMng.recycleDictionary.Remove(curInfo.InstanceID))
        {
            if (GameCenter.inventoryMng.OnSelectRecycle != null) GameCenter.inventoryMng.OnSelectRecycle();
        }
        else if (onClick != null)
        {
            onClick(gameObject);
        }
        else if (showTooltip && curInfo != null)
        {
            ToolTipMng.ShowEquipmentTooltip(curInfo);
        }
    }
}
