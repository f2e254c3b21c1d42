/*
 * A top-level window whose two toggles switch between the recycle and synthesis sub-windows. Awake
 * wires both toggles, sets the layer and mutual exclusion, and makes recycle the initial
 * sub-window. InitSubWndState syncs the toggles to the current sub-window. OnClickTog switches
 * only when the selected toggle differs from it, and stores SwitchToSubWnd's result.
 */
using UnityEngine;

public class RecycleWnd : GUIBase {

    public UIToggle recycleTog;//装备回收
    public UIToggle synthesisTog;//装备合成


    void Awake()
    {
        if (recycleTog != null)
        {
            // Both toggles share one handler, which reads the toggle values rather than which
            // object was clicked.
            UIEventListener.Get(recycleTog.gameObject).onClick += OnClickTog;
        }
        if (synthesisTog != null)
        {
            UIEventListener.Get(synthesisTog.gameObject).onClick += OnClickTog;
        }

        layer = GUIZLayer.TOPWINDOW;

        mutualExclusion = true;

        InitSubGUIType = SubGUIType.RECYCLE;
    }

    protected override void InitSubWndState()
    {
        if (curSubGUIType == SubGUIType.RECYCLE)
        {
            recycleTog.value = true;
        }
        else if (curSubGUIType == SubGUIType.SYNTHESIS)
        {
            synthesisTog.value = true;
        }
    }

    protected void OnClickTog(GameObject obj)
    {
        if (recycleTog.value)
        {
            if (curSubGUIType != SubGUIType.RECYCLE)
            {
                curSubGUIType = SwitchToSubWnd(SubGUIType.RECYCLE);
            }
        }
        else if (synthesisTog.value)
        {
            if (curSubGUIType != SubGUIType.SYNTHESIS)
            {
                curSubGUIType = SwitchToSubWnd(SubGUIType.SYNTHESIS);
            }
        }
    }
}
