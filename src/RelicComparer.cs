/*
 * Sorts relics by fetching each one's record by ID through the config and relic manager, then
 * comparing claimability, server-obtained state and ascending ID in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RelicComparer : IComparer<RelicInfo>
{
    static RelicComparer instance;
    public RelicComparer() { }
	/// <summary>
	/// Created on first access and reused afterwards; the comparer holds no state, so one shared
	/// instance serves every sort.
	/// </summary>
	public static RelicComparer Instance
	{
		get { 
            if(instance==null)
            {
                instance = new RelicComparer();
            }
            return RelicComparer.instance; 
        }
	}
	public int Compare(RelicInfo _x, RelicInfo _y)
	{
        if (_x == null || _y == null)
        {
            UnityEngine.Debug.LogError("遗物排序列表中存在空数据,比较失败!");
            return 0;
        }

        RelicInfo relic_x = null;
        RelicInfo relic_y = null;

        // Fields compared below come from the manager's record for this ID, not from the passed
        // object.
        RelicRef relicRef_x = ConfigMng.Instance.GetRelicRef(_x.ID);
        if (relicRef_x != null)
        {
            relic_x = GameCenter.relicMng.GetRelicInfoById(relicRef_x.id);
        }
        
        RelicRef relicRef_y = ConfigMng.Instance.GetRelicRef(_y.ID);
        if (relicRef_y != null)
        {
            relic_y = GameCenter.relicMng.GetRelicInfoById(relicRef_y.id);
        }

        // If either lookup fails, the pair counts as equal.
        if (relic_y != null && relic_x != null)
        {
            // Arguments are swapped so true sorts first: x claimable and y not gives
            // false.CompareTo(true) = -1, placing x first.
            int compare = relic_y.CanGet.CompareTo(relic_x.CanGet);

            if (compare != 0)
            {
                return compare;
            }
            else
            {
                compare = relic_y.ServerHasGot.CompareTo(relic_x.ServerHasGot);
                
                if (compare != 0)
                {
                    return compare;
                }
                else
                {
                    // IDs sort ascending, unlike the two flags above.
                    compare = relic_x.ID.CompareTo(relic_y.ID);

                    if (compare != 0)
                    {
                        return compare;
                    }
                    else
                    {
                        return compare;
                    }
                }
            }
        }
        return 0;
    }
}
