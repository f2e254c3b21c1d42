/*
 * Orders enemy entries by descending enemyState, breaking ties by descending enemyLev, through one
 * lazily created comparer that is shared via Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NewMyEnemyComparer : IComparer<EnemyData>
{
	private static NewMyEnemyComparer instance;
    public NewMyEnemyComparer()
    {

    }

    public static NewMyEnemyComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NewMyEnemyComparer();
            }
            return instance;
        }
    }
    public int Compare(EnemyData _x, EnemyData _y)
    {
        if (_x == null || _y == null)
        {
            Debug.LogError("仇人排序列表中存在空数据,比较失败!");
            return 0;
        }
        if (_y != null && _x != null)
        {
            int a = 0;
            //比较状态
            a = _y.enemyState.CompareTo(_x.enemyState);
            if (a != 0)
            {
                return a;
            }
            //比较等级
            a = _y.enemyLev.CompareTo(_x.enemyLev);
            if (a != 0)
            {
                return a;
            }
            // Equal state and level return 0.
            return a;
        }
        return 0;
    }
}
