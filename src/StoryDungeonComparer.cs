/*
 * Lazily creates one shared comparer on first read of Instance and reuses it afterward; Compare
 * orders entries by id alone.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoryDungeonComparer : IComparer<StoryDungeonInfo> {

    private static StoryDungeonComparer instance;

    public static StoryDungeonComparer Instance {
        get {
            if (instance == null)
                instance = new StoryDungeonComparer();
            return instance;
        }
    }

    /// <summary>
    /// 比较排序
    /// </summary>
    public int Compare(StoryDungeonInfo _x, StoryDungeonInfo _y) {
        // Returning zero lets a sort continue instead of throwing.
        if (_x == null || _y == null) {
            Debug.LogError("排序列表中存在空数据,比较失败!");
            return 0;
        }
        if (_y != null && _x != null) {
            // Ids 3 and 7 give a negative result, so 3 sorts first.
            int result = _x.id.CompareTo(_y.id);
            if (result != 0)
                return result;
            else
                return result;
        }
        return 0;
    }
}
