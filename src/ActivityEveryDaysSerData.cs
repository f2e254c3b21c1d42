/*
 * Holds the daily activity points, starting at zero and replaced by each update.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 每日活动服务器数据
/// </summary>
public class ActivityEveryDaysSerData
{
	/// <summary>
	/// 当前活动度
	/// </summary>
	protected int curActivityDot;

	public int CurActivityDot { get { return curActivityDot; } }

    public ActivityEveryDaysSerData()
    {
        curActivityDot = 0;
    }

    /// <summary>
    /// Overwrites the value without adding to it or checking its range.
    /// </summary>
    public void UpdateCurActivityDot(int _curActivityDot)
    {
        curActivityDot = _curActivityDot;
    }
}
