/*
 * Orders TimeLimitBagData items by ascending bagId through one lazily created shared comparer,
 * logging an error whenever either item is null.
 */
using System.Collections.Generic;
using UnityEngine;
public class TimeLimitBagCompare : IComparer<TimeLimitBagData>
{

    static TimeLimitBagCompare instance;
    public TimeLimitBagCompare()
    {
    }
    public static TimeLimitBagCompare Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TimeLimitBagCompare();
            }
            return instance;
        }
    }
    public int Compare(TimeLimitBagData x, TimeLimitBagData y)
    {
        if(x!= null && y!= null)
        {
            int result = x.bagId.CompareTo(y.bagId);
            return result;
        }
        else
        {
            Debug.LogError("比较数据为空，比较失败");
            // Returning 0 ranks a null item equal to anything, so a sort continues instead of
            // throwing.
            return 0;
        }
       
    }
}
