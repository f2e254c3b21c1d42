/*
 * Item helpers: whether a profession can use an item, and the window to go back to once a window
 * opened on the way (recharge, quick buy) is closed.
 */
public static class InventoryUtility
{
    public static GUIType NextWndType = GUIType.NONE;
    public static SubGUIType NextSubWndType = SubGUIType.NONE;

    public static void SetNextWndType()
    {
        SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    public static void SetNextWndType(GUIType _type, SubGUIType _subType)
    {
        NextWndType = _type;
        NextSubWndType = _subType;
    }

    /// <summary>
    /// 职业是否可用（0为通用）
    /// </summary>
    public static bool CheckClass(EquipmentInfo _info, int _prof)
    {
        return _info.NeedProf == 0 || _info.NeedProf == _prof;
    }
}
