/*
 * A top-level window whose three toggles select the information, title and peak-level sub-windows.
 * Awake sets the layer and mutual exclusion, wires every present toggle to one handler and hides
 * the third. InitSubWndState turns on the toggle matching the current sub-window. OnClickToggle
 * switches to the sub-window of the first toggle, in index order, whose value is true.
 */
using UnityEngine;

public class StateWnd : GUIBase {

    /// <summary>
    /// Indices 0, 1 and 2 are used directly elsewhere, so the array needs at least three entries.
    /// </summary>
    public UIToggle[] toggles = new UIToggle[3];
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;

        mutualExclusion = true;

        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i] != null)
            {
                UIEventListener.Get(toggles[i].gameObject).onClick += OnClickToggle;
            }
        }

        // Hiding the third toggle stops players from clicking into PEAKLV, though InitSubWndState
        // can still select it.
        if (toggles[2] != null)
        {
            toggles[2].gameObject.SetActive(false);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();

        switch (curSubGUIType)
        {
            case SubGUIType.INFORMATION:
                toggles[0].value = true;
                break;
            case SubGUIType.TITLE:
                toggles[1].value = true;
                break;
            case SubGUIType.PEAKLV:
                toggles[2].value = true;
                break;
        }
    }

    void Start()
    {
    }

    void OnClickToggle(GameObject obj)
    {
        if (toggles[0].value)
        {
            SwitchToSubWnd(SubGUIType.INFORMATION);
        }
        else if (toggles[1].value)
        {
            SwitchToSubWnd(SubGUIType.TITLE);
        }
        else if (toggles[2].value)
        {
            SwitchToSubWnd(SubGUIType.PEAKLV);
        }
    }
   
}
