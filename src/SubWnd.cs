/*
 * A part of a window that its window switches to by type (GUIBase.SwitchToSubWnd); it opens and
 * closes in the same order as a window.
 */
using UnityEngine;

public class SubWnd : MonoBehaviour
{
    /// <summary>
    /// 子界面类型，预制上设定
    /// </summary>
    public SubGUIType type = SubGUIType.NONE;

    public void OpenUI()
    {
        // 已打开的再次打开：先解绑，免得事件绑两次
        if (gameObject.activeSelf) HandEvent(false);
        gameObject.SetActive(true);
        HandEvent(true);
        OnOpen();
    }

    public void CloseUI()
    {
        HandEvent(false);
        OnClose();
        gameObject.SetActive(false);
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
}
