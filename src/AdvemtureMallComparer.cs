/*
 * Sorts adventure store entries by ascending ItemId through one shared comparer, so lists can be
 * ordered without allocating a new comparer each time.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdvemtureMallComparer : IComparer<AdventureStoreInfo>
{
    static AdvemtureMallComparer instance;

    public AdvemtureMallComparer()
    {
    }

    public static AdvemtureMallComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdvemtureMallComparer();
            }
            return instance;
        }
    }

    public int Compare(AdventureStoreInfo _x, AdventureStoreInfo _y)
    {
        if (_x == null || _y == null)
        {
            Debug.LogError("排序列表中存在空数据,比较失败!");
            // Reporting equality lets the sort finish instead of throwing, but a null entry ends
            // up with no defined place among the others.
            return 0;
        }

        if (_y != null && _x != null)
        {
            // For example, ItemId 5 against 9 gives a negative result, so 5 sorts first.
            int result = _x.ItemId.CompareTo(_y.ItemId);
            if (result != 0)
                return result;
            return result;
        }
        return 0;
    }
}
