/*
 * An actor's effects; for now its shadow, shown or hidden.
 */
using UnityEngine;

public class FXCtrl : MonoBehaviour
{
    public bool isShowShadow = false;

    public void DoShadowEffect(bool _show)
    {
        isShowShadow = _show;
    }
}
