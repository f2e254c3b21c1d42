/*
 * Orders the battlefields by id, through one shared comparer (Instance).
 */
using System.Collections.Generic;

/// <summary>
/// Sorts battlefields in ascending ID order. One shared instance is created on the first read of
/// Instance and reused by every later sort.
/// </summary>
public class BattleComparer : IComparer<BattleFieldInfo>
{
    private static BattleComparer instance;

    public static BattleComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleComparer();
            }
            return instance;
        }
    }

    /// <summary>
    /// Compares by ID only. For IDs 3 and 7 it returns a negative value, so 3 sorts first.
    /// </summary>
    public int Compare(BattleFieldInfo _x, BattleFieldInfo _y)
    {
        return _x.ID.CompareTo(_y.ID);
    }
}
