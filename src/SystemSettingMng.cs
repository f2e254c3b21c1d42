/*
 * The player's settings: whether the power-saving screen is on (the power-saving window sets it).
 */
public class SystemSettingMng
{
    /// <summary>
    /// 省电模式中
    /// </summary>
    public bool IsPowerSaving;

    public static SystemSettingMng CreateNew()
    {
        return new SystemSettingMng();
    }
}
