/*
 * The abyss zones, as far as this slice needs them: the event that redraws the fatigue value when
 * it changes.
 */
public class AbyssMng
{
    /// <summary>
    /// 疲劳值刷新
    /// </summary>
    public System.Action RefreshVirlues;

    public static AbyssMng CreateNew()
    {
        if (GameCenter.abyssMng == null)
        {
            return new AbyssMng();
        }
        return GameCenter.abyssMng;
    }
}
