/*
 * A grid of item cells: RefreshItems shows a list of items, one ItemUI a cell, at least _minShow
 * cells (the spare ones empty) and at most _maxShow items; a click on a filled cell selects it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemUIContainer : MonoBehaviour
{
    public UIGrid grid;

    protected List<ItemUI> items = new List<ItemUI>();
    protected ItemUI selectItemUI;

    /// <summary>
    /// 选中的物品格子
    /// </summary>
    public ItemUI SelectItemUI
    {
        get { return selectItemUI; }
    }

    public void RefreshItems(List<EquipmentInfo> _list)
    {
        RefreshItems(_list, _list.Count, _list.Count);
    }

    public void RefreshItems(List<EquipmentInfo> _list, int _minShow, int _maxShow)
    {
        Transform parent = grid != null ? grid.transform : transform;
        int show = Mathf.Max(_minShow, Mathf.Min(_maxShow, _list.Count));
        for (int i = 0; i < show; i++)
        {
            if (i >= items.Count)
            {
                items.Add(ItemUI.CreatNew(parent, Vector3.zero, Vector3.one, true));
                UIEventListener.Get(items[i].gameObject).onClick += OnSelectItem;
            }
            items[i].gameObject.SetActive(true);
            items[i].FillInfo(i < _list.Count && i < _maxShow ? _list[i] : null);
        }
        for (int i = show; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        if (grid != null) grid.Reposition();
    }

    protected void OnSelectItem(GameObject _obj)
    {
        ItemUI item = _obj.GetComponent<ItemUI>();
        if (item.EQInfo != null) selectItemUI = item;
    }
}
