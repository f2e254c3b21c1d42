/*
 * Orders the damage statistics from the most damage down, through one shared comparer (Instance).
 */
using System.Collections.Generic;

public class BattleDamageComparer : IComparer<BattleDamageInfo>
{
    private static BattleDamageComparer instance;

    public static BattleDamageComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleDamageComparer();
            }
            return instance;
        }
    }

    public int Compare(BattleDamageInfo _x, BattleDamageInfo _y)
    {
        return _y.DamageValue.CompareTo(_x.DamageValue);
    }
}
