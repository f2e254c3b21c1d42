/*
 * Orders history entries by descending historyTime, through one lazily created comparer that is
 * shared via Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NewHistoryComparer : IComparer<HistoryData>
{
	private static NewHistoryComparer instance;
    public NewHistoryComparer()
    {

    }

    public static NewHistoryComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NewHistoryComparer();
            }
            return instance;
        }
    }
    public int Compare(HistoryData _x, HistoryData _y)
    {
        if (_x == null || _y == null)
        {
            Debug.LogError("历史信息排序列表中存在空数据,比较失败!");
            return 0;
        }
        if (_y != null && _x != null)
        {
            int a = 0;
            //时间逆序比较
            a = _y.historyTime.CompareTo(_x.historyTime);
            if (a != 0)
            {
                return a;
            }

            // Equal times return 0.
            return a;
        }
        return 0;
    }
}
