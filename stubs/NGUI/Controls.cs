/*
 * Stand-in for NGUI's input controls (UIEventListener, UIButton, UIButtonActivate, UIToggle, UIInput,
 * UIProgressBar, UISlider, UIPopupList). They react to the "OnClick"/"OnPress" messages that touch
 * input sends (the UIConsole sends them) and keep the state the code reads back. A control raises
 * its events once awake: a view's prefab only stores the values it is given.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public object parameter;
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    GameObject mTweenTarget;
    bool mDisabled;

    // The object that shows the button's state: the button's own unless set.
    public GameObject tweenTarget { get { return mTweenTarget != null ? mTweenTarget : gameObject; } set { mTweenTarget = value; } }

    // Off while the component or its collider is disabled: touch input then passes it by.
    public bool isEnabled
    {
        get
        {
            if (!enabled || mDisabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            mDisabled = !value;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
        }
    }

    // The game's addition: switches the button's touch area off or back on.
    public void ToggleCollideBox() { isEnabled = !isEnabled; }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }
}

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    // Toggles of one group (non-zero) are exclusive: turning one on turns the others off.
    public int group;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    // Set in the view: the toggle turns on as it starts, raising onChange, unless one of its group
    // was turned on before (as in NGUI, where the one set last wins). A toggle already on as it
    // starts turns the others of its group off, as NGUI's Start does.
    public bool startsActive;
    bool mIsActive, mStarted, mAwake;

    void Awake() { mAwake = true; }
    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void Start()
    {
        mStarted = true;
        if (startsActive && !mIsActive && (group == 0 || !list.Exists(t => t.group == group && t.mIsActive))) Set(true);
        else if (mIsActive && group != 0) TurnOthersOff();
    }

    // As in NGUI, a started toggle of a group cannot be switched off directly unless
    // optionCanBeNone: another one of its group has to be switched on.
    public bool value
    {
        get { return mIsActive; }
        set { if (group == 0 || value || optionCanBeNone || !mStarted) Set(value); }
    }

    public void Set(bool state)
    {
        if (mIsActive == state) return;
        if (state && group != 0 && mAwake) TurnOthersOff();
        mIsActive = state;
        if (current != null || !mAwake) return;
        current = this;
        EventDelegate.Execute(onChange);
        current = null;
    }

    void TurnOthersOff()
    {
        foreach (UIToggle t in list.ToArray())
            if (t != this && t.group == group) t.Set(false);
    }

    void OnClick() { if (enabled) value = !value; }
}

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mValue = "";
    bool mAwake;

    void Awake() { mAwake = true; }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = value;
            Notify(onChange);
        }
    }

    public void Submit() { Notify(onSubmit); }

    void Notify(List<EventDelegate> list)
    {
        if (current != null || !mAwake) return;
        current = this;
        EventDelegate.Execute(list);
        current = null;
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue = 1f;
    bool mAwake;

    void Awake() { mAwake = true; }

    // A filled foreground sprite shows the value as its fill.
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            UIBasicSprite s = foregroundWidget as UIBasicSprite;
            if (s != null && s.type == UIBasicSprite.Type.Filled) s.fillAmount = v;
            if (current != null || !mAwake) return;
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}

public class UISlider : UIProgressBar { }

public class UIPopupList : MonoBehaviour { }

// A click sets the target object active (or not, by state).
public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    void OnClick() { if (target != null) target.SetActive(state); }
}
