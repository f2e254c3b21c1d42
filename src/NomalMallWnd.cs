/*
 * A shop tab of a window (the rank window's honour shop): it keeps the mall type it is set to show.
 * The shop's goods are not part of this slice.
 */
public class NomalMallWnd : SubWnd
{
    protected MallType mallType = MallType.NONE;

    /// <summary>
    /// 显示的商店类型
    /// </summary>
    public MallType CurMallType
    {
        get { return mallType; }
    }

    public void UpdataMallType(MallType _type)
    {
        mallType = _type;
    }
}
