/*
 * A function entry button that stays locked until its function is open (the game's NGUI widget),
 * with an optional red point.
 */
using UnityEngine;

public class CanDisButton : MonoBehaviour
{
    public GameObject redPoint;

    /// <summary>
    /// 功能未开放时按钮不可点
    /// </summary>
    public void SetOpenState(bool _isOpen)
    {
        GetComponent<UIButton>().isEnabled = _isOpen;
    }

    public void SetRedPoint(bool _show)
    {
        if (redPoint != null) redPoint.SetActive(_show);
    }
}
