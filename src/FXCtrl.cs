/*
 * An actor's effects; for now its shadow, shown or hidden (never where it may not show one).
 */
using UnityEngine;

public class FXCtrl : MonoBehaviour
{
    public bool isShowShadow = false;
    /// <summary>
    /// 是否可以显示阴影（预览的模型不显示）
    /// </summary>
    public bool canShowShadow = true;

    public void DoShadowEffect(bool _show)
    {
        isShowShadow = _show && canShowShadow;
    }
}
