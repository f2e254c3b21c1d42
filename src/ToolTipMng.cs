/*
 * The tooltips (item and equipment details) shown over the windows. None of the tooltips of the
 * wider game is in this slice, so none is ever open to close.
 */
public static class ToolTipMng
{
    /// <summary>
    /// 关闭所有的提示框
    /// </summary>
    public static void CloseAllTooltip()
    {
    }
}
