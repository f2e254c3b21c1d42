/*
 * A countdown label (the game's NGUI widget): started with an end time on the realtime clock or a
 * number of seconds from now, it shows the time left (hh:mm:ss, or in words) on the UILabel of its
 * object each frame, and once the time is up calls onTimeOut on the next frame.
 */
using UnityEngine;

public class UITimer : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>
    /// 显示方式：Electron为时:分:秒，ChineseForHour为X小时X分X秒
    /// </summary>
    public enum TimeShowMode
    {
        Electron,
        ChineseForHour,
    }

    public TimeShowMode timeShowMode = TimeShowMode.Electron;

    /// <summary>
    /// 倒计时结束
    /// </summary>
    public VoidDelegate onTimeOut;

    protected float endTime;
    protected bool isRunning = false;

    /// <summary>
    /// 倒计时到_endTime（Time.realtimeSinceStartup）
    /// </summary>
    public void StartTimer(int _endTime)
    {
        endTime = _endTime;
        isRunning = true;
        ShowTime();
    }

    /// <summary>
    /// 从现在起倒计时_seconds秒
    /// </summary>
    public void StartIntervalTimer(int _seconds)
    {
        StartTimer(_seconds + (int)Time.realtimeSinceStartup);
    }

    /// <summary>
    /// 倒计时的结束时间（Time.realtimeSinceStartup）
    /// </summary>
    public int GetTargetTime()
    {
        return (int)endTime;
    }

    void Update()
    {
        if (!isRunning) return;
        ShowTime();
        if (endTime <= Time.realtimeSinceStartup)
        {
            isRunning = false;
            if (onTimeOut != null) onTimeOut(gameObject);
        }
    }

    protected void ShowTime()
    {
        int left = Mathf.CeilToInt(endTime - Time.realtimeSinceStartup);
        if (left < 0) left = 0;
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            label.text = string.Format(timeShowMode == TimeShowMode.ChineseForHour ? "{0}小时{1}分{2}秒" : "{0:D2}:{1:D2}:{2:D2}", left / 3600, left % 3600 / 60, left % 60);
        }
    }
}
