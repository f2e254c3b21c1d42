/*
 * Orders the friends window's enemies: online first, then by descending level, through one shared
 * comparer (the MyFriendsInfo form of NewMyEnemyComparer).
 */
using System.Collections.Generic;

public class MyEnemyComparer : IComparer<MyFriendsInfo>
{
    static MyEnemyComparer instance;

    public static MyEnemyComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MyEnemyComparer();
            }
            return instance;
        }
    }

    public int Compare(MyFriendsInfo _x, MyFriendsInfo _y)
    {
        //在线的在前，再比较等级
        int a = _y.EnemyState.CompareTo(_x.EnemyState);
        if (a != 0)
        {
            return a;
        }
        return _y.EnemyLev.CompareTo(_x.EnemyLev);
    }
}
