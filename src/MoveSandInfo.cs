/*
 * Read-only view of one MoveSandRef config row, plus two counters supplied from the server. When
 * built with a null row it logs an error, and every getter then returns 0 or an empty string.
 * OneList builds a new two-item preview list on each read, so OneCount is always 2 and OneIcon and
 * OneDes take only index 0 or 1. UpdataMoveSandNum stores the cumulative count and the value that
 * BuffID later returns.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using st.net.NetPacket;

public class MoveSandInfo {

    /// <summary>
    /// Remains null when the constructor receives null, which is what drives the fallback values
    /// below.
    /// </summary>
    protected MoveSandRef refDate = null;
 protected int hastimes = 0;
    protected int buffID = 0;
    public MoveSandInfo(MoveSandRef _refDate)
    {
        if (_refDate == null)
        {
            Debug.LogError("找不到搬沙静态配置");
        }
        else
        {
            refDate = _refDate;
        }
    }

    public int ID
    {
        get
        {
            return (refDate == null) ? 0 : refDate.id;
        }
    }

    public string HandingName
    {
        get
        {
            return (refDate == null) ? string.Empty : refDate.handingName;
        }
    }
    public int Times
    {
        get
        {
            return (refDate == null) ? 0 : refDate.times;
        }
    }
    public int TaskId
    {
        get
        {
            return (refDate == null) ? 0 : refDate.taskid;
        }
    }
    public int TaskStep
    {
        get
        {
            return (refDate == null) ? 0 : refDate.taskstep;
        }
    }
    public int ItemIdOne
    {
        get
        {
            return (refDate == null) ? 0 : refDate.itemIdOne;
        }
    }
    public int NumOne
    {
        get
        {
            return (refDate == null) ? 0 : refDate.numOne;
        }
    }
    public int ItemIdTwo
    {
        get
        {
            return (refDate == null) ? 0 : refDate.itemIdTwo;
        }
    }
    public int NumTwo
    {
        get
        {
            return (refDate == null) ? 0 : refDate.numTwo;
        }
    }
    public int BuffOne
    {
        get
        {
            return (refDate == null) ? 0 : refDate.buffOne;
        }
    }
    public int ProbabilityOne
    {
        get
        {
            return (refDate == null) ? 0 : refDate.probabilityOne;
        }
    }
    public int QualityOne
    {
        get
        {
            return (refDate == null) ? 0 : refDate.qualityOne;
        }
    }
    public int BuffTwo
    {
        get
        {
            return (refDate == null) ? 0 : refDate.buffTwo;
        }
    }
    public int ProbabilityTwo
    {
        get
        {
            return (refDate == null) ? 0 : refDate.probabilityTwo;
        }
    }
    public int QualityTwo
    {
        get
        {
            return (refDate == null) ? 0 : refDate.qualityTwo;
        }
    }
    public int BuffThree
    {
        get
        {
            return (refDate == null) ? 0 : refDate.buffThree;
        }
    }
    public int ProbabilityThree
    {
        get
        {
            return (refDate == null) ? 0 : refDate.probabilityThree;
        }
    }
    public int QualityThree
    {
        get
        {
            return (refDate == null) ? 0 : refDate.qualityThree;
        }
    }
    public int BuffFour
    {
        get
        {
            return (refDate == null) ? 0 : refDate.buffFour;
        }
    }
    public int ProbabilityFour
    {
        get
        {
            return (refDate == null) ? 0 : refDate.probabilityFour;
        }
    }
    public int QualityFour
    {
        get
        {
            return (refDate == null) ? 0 : refDate.qualityFour;
        }
    }

    public int NpcID
    {
        get
        {
            return (refDate == null) ? 0 : refDate.npcID;
        }
    }

    protected MoveSandRef RefDate
    {
        get
        {
            return refDate;
        }
    }

    public List<EquipmentInfo> OneList
    {
        get
        {
            // Entries are built even when an item id is 0, so the count does not depend on the
            // config.
            List<EquipmentInfo> ret = new List<EquipmentInfo>();
            ret.Add(new EquipmentInfo(ItemIdOne, NumOne, EquipmentBelongTo.PREVIEW));
            ret.Add(new EquipmentInfo(ItemIdTwo, NumTwo, EquipmentBelongTo.PREVIEW));
            return ret;
        }
    }
    public int OneCount
    {
        get
        {
            return OneList.Count;
        }
    }

    public string OneIcon(int _index)
    {
        // Builds a new single-count preview item just for the icon name; each call rebuilds
        // OneList, and any index other than 0 or 1 throws.
        EquipmentInfo tmp = new EquipmentInfo(OneList[_index].EID, 1, EquipmentBelongTo.PREVIEW);
        return tmp.IconName;
    }

    public int OneDes(int _index)
    {
        // Gives the configured count of the item at that index (NumOne or NumTwo).
        return OneList[_index].StackCurCount;
    }
	
	/// <summary>
	/// 更新搬沙数量世界等级buffId
	/// </summary>
	public void UpdataMoveSandNum(int _cumulativeNum ,int _countTime)
	{	 
		hastimes=_cumulativeNum;
		// The second argument is what BuffID returns, whatever its name suggests.
		buffID=_countTime;
	}
	
	public int HasTimes
	{
		get{
			return hastimes;
		}
	}
	
	public int BuffID
	{
		get{
			return buffID;
		}
	}
}
