/*
 * Base of every window that UIMng opens: opening activates it, takes the sub window it was asked
 * for, binds events, then lets the window fill itself and opens that sub window where the window
 * did not; closing unbinds, closes the sub windows still open and deactivates it.
 */
using UnityEngine;

public class GUIBase : MonoBehaviour
{
    /// <summary>
    /// 互斥界面，切换到别的界面时被销毁
    /// </summary>
    protected bool mutualExclusion = false;

    protected GUIZLayer layer = GUIZLayer.NORMALWINDOW;

    protected SubGUIType curSubGUIType = SubGUIType.NONE;

    protected SubGUIType initSubGUIType = SubGUIType.NONE;

    /// <summary>
    /// 打开时关闭主摄像机
    /// </summary>
    protected bool needCloaseMainCamera = false;

    public bool MutualExclusion
    {
        get { return mutualExclusion; }
    }

    public GUIZLayer Layer
    {
        get { return layer; }
        set { layer = value; }
    }

    public SubGUIType InitSubGUIType
    {
        get { return initSubGUIType; }
        set { initSubGUIType = value; }
    }

    public GUIBase OpenUI(GUIType _baseOn)
    {
        // 已打开的再次打开：先解绑，免得事件绑两次
        if (gameObject.activeSelf) HandEvent(false);
        gameObject.SetActive(true);
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x, pos.y, -(int)layer / 100f);
        if (needCloaseMainCamera && Camera.main != null) Camera.main.enabled = false;
        curSubGUIType = initSubGUIType;
        HandEvent(true);
        OnOpen();
        InitSubWndState();
        // 窗口自己没有打开要打开的子界面时打开它
        if (curSubGUIType != SubGUIType.NONE && !IsSubWndOpen(curSubGUIType))
        {
            curSubGUIType = SwitchToSubWnd(curSubGUIType);
        }
        return this;
    }

    protected bool IsSubWndOpen(SubGUIType _type)
    {
        SubWnd[] subs = GetComponentsInChildren<SubWnd>(true);
        for (int i = 0; i < subs.Length; i++)
        {
            if (subs[i].type == _type && subs[i].gameObject.activeSelf) return true;
        }
        return false;
    }

    public GUIBase CloseUI()
    {
        HandEvent(false);
        OnClose();
        // 仍打开的子界面随窗口关闭，解绑它们的事件
        SubWnd[] subs = GetComponentsInChildren<SubWnd>();
        for (int i = 0; i < subs.Length; i++) subs[i].CloseUI();
        if (needCloaseMainCamera && Camera.main != null) Camera.main.enabled = true;
        gameObject.SetActive(false);
        return this;
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected virtual void HandEvent(bool _bind)
    {
    }

    protected virtual void InitSubWndState()
    {
    }

    /// <summary>
    /// 打开指定子界面，关闭其余已打开的子界面
    /// </summary>
    protected SubGUIType SwitchToSubWnd(SubGUIType _type)
    {
        SubWnd[] subs = GetComponentsInChildren<SubWnd>(true);
        for (int i = 0; i < subs.Length; i++)
        {
            if (subs[i].type != _type && subs[i].gameObject.activeSelf) subs[i].CloseUI();
        }
        for (int i = 0; i < subs.Length; i++)
        {
            if (subs[i].type == _type) subs[i].OpenUI();
        }
        return _type;
    }
}
