/*
 * Marks a widget that the newbie guide can point at: while enabled, a widget with an instanceID
 * is in NewbieGuideMng's widget registry under that id.
 */
using UnityEngine;

public class UIInstanceCtrl : MonoBehaviour
{
    /// <summary>
    /// 新手引导中的控件ID（NewGuideRef.widgetID），0为不引导
    /// </summary>
    public int instanceID;

    void OnEnable()
    {
        AddToMng();
    }

    void OnDisable()
    {
        if (GameCenter.newbieGuideMng != null) GameCenter.newbieGuideMng.DeleteWidget(this);
    }

    public void AddToMng()
    {
        if (instanceID != 0 && GameCenter.newbieGuideMng != null) GameCenter.newbieGuideMng.AddWidget(this);
    }
}
