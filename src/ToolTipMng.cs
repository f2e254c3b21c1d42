/*
 * The item tooltip: one at a time, from the view Item/ItemTooltip under the UI root, with the
 * item's name in its quality's colour, its level needed and its count; a click on it or
 * CloseAllTooltip closes it.
 */
using UnityEngine;

public static class ToolTipMng
{
    static GameObject curTooltip;

    public static void ShowEquipmentTooltip(EquipmentInfo _info)
    {
        CloseAllTooltip();
        curTooltip = Object.Instantiate(exResources.GetResource(ResourceType.GUI, "Item/ItemTooltip")) as GameObject;
        curTooltip.transform.parent = GameCenter.uIMng.uIRoot.transform;
        curTooltip.transform.localPosition = new Vector3(0, 0, -(int)GUIZLayer.TIP / 100f);
        curTooltip.transform.localScale = Vector3.one;
        curTooltip.name = "ItemTooltip";
        curTooltip.SetActive(true);
        curTooltip.transform.Find("name").GetComponent<UILabel>().text = _info.ItemStrColor + _info.ItemName;
        curTooltip.transform.Find("level").GetComponent<UILabel>().text = _info.UseReqLevel.ToString();
        curTooltip.transform.Find("count").GetComponent<UILabel>().text = _info.StackCurCount.ToString();
        UIEventListener.Get(curTooltip).onClick = delegate(GameObject _obj) { CloseAllTooltip(); };
    }

    public static void CloseAllTooltip()
    {
        if (curTooltip != null)
        {
            Object.Destroy(curTooltip);
            curTooltip = null;
        }
    }
}
