/*
 * Orders the friends window's friends: online first, then by descending level, through one shared
 * comparer, as the enemies are.
 */
using System.Collections.Generic;

public class MyFriendsComparer : IComparer<MyFriendsInfo>
{
    static MyFriendsComparer instance;

    public static MyFriendsComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MyFriendsComparer();
            }
            return instance;
        }
    }

    public int Compare(MyFriendsInfo _x, MyFriendsInfo _y)
    {
        //在线的在前，再比较等级
        int a = _y.FriendsState.CompareTo(_x.FriendsState);
        if (a != 0)
        {
            return a;
        }
        return _y.FriendsLev.CompareTo(_x.FriendsLev);
    }
}
