/*
 * Keeps this widget placed beside the target widget. OnInit records the start position and hooks
 * the target's onChange to PushMe, which moves this object on every change. When isReplaceWhenGone
 * is set, ReplaceMe polls every 0.1 s and restores oldPos once the target is gone or inactive. It
 * then stops polling until PushMe restarts it.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
public class UIcheckgap : MonoBehaviour
{
    #region 拉伸对象
    [Tooltip("是否当对象挂点隐藏/删除时，重置自己在初始位置上?")]
    public bool isReplaceWhenGone;

    [Tooltip("锁定的对象")]
    public UIWidget target;

    [Tooltip("记录自身初始位置")]
    public Vector3 oldPos = new Vector3(0, 0, 0);

    /// <summary>
    /// 水平间距
    /// </summary>
    [Tooltip("取整间隔值")]
    public int xGap;

    /// <summary>
    /// 垂直间距
    /// </summary>
    [Tooltip("取整间隔值")]
    public int yGap;

    #endregion
    private GameObject obj;
    private Transform parent;
    private bool isCancel;

    private void Start()
    {
        OnInit();
    }

    private void OnInit()
    {
        if (target)
        {
            if (!target.GetComponent<UIWidget>())
            {
                UIWidget W = target.gameObject.AddComponent<UIWidget>();
                W.pivot = UIWidget.Pivot.TopLeft;
                W.SetRect(0, 0, 16, 16);
            }

            obj = this.gameObject;
            if (!obj.GetComponent<UIWidget>())
            {
                UIWidget W = obj.AddComponent<UIWidget>();
                W.pivot = UIWidget.Pivot.TopLeft;
                W.SetRect(0, 0, 16, 16);
            }

            // A zero oldPos counts as unset, so a position set in the Inspector is kept.
            if (oldPos.sqrMagnitude == 0)
            {
                oldPos = obj.transform.localPosition;
            }

            parent = obj.transform.parent;
            // Assignment replaces any handler already on onChange.
            target.onChange = PushMe;
            if (isReplaceWhenGone)
            {
                InvokeRepeating("ReplaceMe", 0.1f, 0.1f);
                isCancel = false;
            }
        }
    }

    private void PushMe()
    {
        // Example: a target of width 100 and height 20 with gaps 4 and 2 gives the point (104, -22)
        // in the target's space, beside its bottom-right corner.
        float offx = target.width + xGap;
        float offy = target.height + yGap;
        Vector3 worldPos = target.transform.TransformPoint(new Vector3(offx, -offy));
        obj.transform.localPosition = parent.InverseTransformPoint(worldPos);
        // Resumes polling after a reset.
        if (isCancel && isReplaceWhenGone)
        {
            InvokeRepeating("ReplaceMe", 0.1f, 0.1f);
            isCancel = false;
            return;
        }
    }

    private void ReplaceMe()
    {
        // The null test comes first so a removed target is not dereferenced.
        if (target == null || target.gameObject.activeSelf == false)
        {
            obj.transform.localPosition = oldPos;
            CancelInvoke("ReplaceMe");
            isCancel = true;
            return;
        }
    }
}
