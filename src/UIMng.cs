  /*
   * Creates, shows, layers and destroys the game's UI windows. Every window built so far sits
   * under one persistent UI root and is tracked by its prefab name in a dictionary, so later calls
   * can reopen, close or destroy it without loading it again. GetUIByType expands a screen type
   * into an ordered list of prefab names. SwitchToUI uses that list to destroy the mutually
   * exclusive windows the new screen does not need, reopen the ones already built, and create the
   * rest through GenGUI, which loads the prefab from exResources and registers its GUIBase
   * component. After windows open, SetCompareTop moves the new screen's windows in front of the
   * screen it was based on by changing their z position. CurOpenType holds the current screen, and
   * every assignment to it fires onUpdateOpenUIEvent.
   */
  using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// UI处理类
/// </summary>
public class UIMng : MonoBehaviour
{
    #region 属性

    /// <summary>
    /// UI根节点
    /// </summary>
    public GameObject uIRoot;

    /// <summary>
    /// 是否支持多分辨率模式  //区别是否当前是多分辨率
    /// </summary>
    public static bool isOpen;

    /// <summary>
    /// 当前打开的UI类型变化时的回调
    /// </summary>
    public Action onUpdateOpenUIEvent;

    /// <summary>
    /// 当前打开的UI类型
    /// </summary>
    protected GUIType curOpenType;

    /// <summary>
    /// 已创建的UI
    /// </summary>
    protected Dictionary<string, GUIBase> uiDictionary = new Dictionary<string, GUIBase>();

    /// <summary>
    /// 是否有界面被关闭销毁
    /// </summary>
    public static bool isClosingWnd = false;

    /// <summary>
    /// True as soon as any tracked window with MutualExclusion set has its own GameObject active.
    /// activeSelf ignores whether parents are active. Every value is walked on each read, so the
    /// cost grows with the number of created windows, and an empty dictionary gives false.
    /// </summary>
    public bool HasOpenMutualExclusionWnd
    {
        get
        {
            foreach (GUIBase item in uiDictionary.Values)
            {
                // A mutually exclusive window that was created but left inactive, for example by
                // GenGUI with _needOpen false, does not count here.
                if (item.MutualExclusion && item.gameObject.activeSelf)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Setting this always raises onUpdateOpenUIEvent, even when the value does not change. One
    /// SwitchToUI call can therefore raise it several times: once at the start and again for each
    /// mutually exclusive window it opens.
    /// </summary>
    public GUIType CurOpenType
    {
         get {
            return curOpenType;
        }
        set {
            curOpenType = value;
            // The event is optional; with no subscriber the assignment only stores the value.
            if (onUpdateOpenUIEvent != null) {
                onUpdateOpenUIEvent();
            }
        }
    }
    #endregion

    /// <summary>
    /// Marks the UI root to survive scene loads and sets the root's manual height from the screen's
    /// aspect ratio. Windows created later by GenGUI are parented under this root and so persist
    /// with it.
    /// </summary>
    private void Start()
    {
        if (uIRoot != null)
        {
            // DontDestroyOnLoad acts on a root GameObject, so uIRoot is expected to sit at the top
            // of its scene hierarchy for the whole UI tree to persist.
            DontDestroyOnLoad(uIRoot);
            UIRoot root = uIRoot.GetComponent<UIRoot>();
            if (root != null)
            {
                // All operands are ints, and the multiply happens before the divide. A 1920x1080
                // landscape screen gives 1136*1080/1920 = 639, and a 1080x1920 portrait screen
                // gives 1136*1920/1080 = 2019 with the fraction dropped. A zero Screen.width would
                // throw DivideByZeroException.
                root.manualHeight =1136*Screen.height/Screen.width;
                
            }
            else
            {
                // Without the component the height stays as the prefab set it, but the root is
                // still kept across scene loads.
                Debug.LogError("在UIRoot预制上找不到UIRoot组件！");
            }
        }
        else
        {
            // GenGUI reads uIRoot.transform when it parents each new window, so creating windows
            // depends on this field being assigned.
            Debug.LogError("ui root is null !");
        }
        
    }

    private void Update()
    {

    }
    /// <summary>
    /// 切换到子界面
    /// </summary>
    /// <param name="_subType"></param>
    public void SwitchToSubUI(SubGUIType _subType, GUIType _baseOn = GUIType.NONE)
    {
        // ConfigMng maps the sub-page to the screen type that owns it. A NONE result means no
        // owner is configured, and the call then does nothing: no window is closed or opened.
        GUIType type = ConfigMng.Instance.GetSubGUITypeBelong(_subType);
        if (type != GUIType.NONE)
        {
            // The sub type travels down so that each reopened or newly created window gets
            // InitSubGUIType set before OpenUI runs on it.
            SwitchToUI(type,_subType, _baseOn);
        }         
    }
    /// <summary>
    /// 切换到指定UI
    /// <param name="_type">切换到的UI类型</param>
    /// <param name="_baseOn">以什么为基础来切换UI</param>
    /// </summary>
    public void SwitchToUI(GUIType _type, SubGUIType _subType, GUIType _baseOn = GUIType.NONE)
    {
        // CurOpenType changes before anything is closed, so listeners of onUpdateOpenUIEvent
        // already see the target type while the old windows still exist.
        CurOpenType = _type;
        List<string> ls = null;
        // Windows of the _baseOn screen are exempt from destruction so the new screen can be
        // layered over them. With _baseOn NONE the list stays null, and every mutually exclusive
        // window becomes a candidate.
        if (_baseOn != GUIType.NONE)
        {
            ls = GetUIByType(_baseOn);
        }

        // Names are collected first and removed in a separate loop, because removing keys from a
        // Dictionary while its Keys collection is being enumerated throws
        // InvalidOperationException.
        List<string> willDestoryUI = new List<string>();//要销毁的ui

        //找出需要销毁的ui
        foreach (string name in uiDictionary.Keys)
        {
            if (ls != null && ls.Contains(name)) continue;
            // Only windows flagged MutualExclusion are candidates; other windows stay alive and
            // untouched across the switch. Reading the flag needs each stored value to be
            // non-null. That holds because GenGUI only stores a GUIBase it found, and every
            // removal here takes the entry out of the dictionary rather than leaving a null.
            if (uiDictionary[name].MutualExclusion) //互斥，即只可能显示一个
            {
                willDestoryUI.Add(name);
            }
        }

        // The target list, in the order in which windows are reopened or created below. For
        // BACKPACK that order is Hero_infors/Bag, then topAndBottomWind, bgWind and
        // playerAvatarWind.
        List<string> wndName = GetUIByType(_type);//要切换到的UI
        //销毁不需要的UI
        for (int i = 0; i < willDestoryUI.Count; i++)
        {
            string name = willDestoryUI[i];
            // A candidate that the target screen also lists is kept. Switching from MALL to
            // BACKPACK with all these windows exclusive destroys Store/Store(new) but keeps the
            // shared topAndBottomWind and bgWind, which the next loop closes and reopens.
            if (!wndName.Contains(name))  //先清理掉不必要的界面
            {
                GUIBase base1 = uiDictionary[name];
                // CloseUI runs while the window still exists, so its own close logic can use its
                // objects before they are destroyed.
                base1.CloseUI();
                // The entry leaves the dictionary before destruction, so the next loop cannot find
                // the dying window as an already-built one.
                uiDictionary[name] = null;
                uiDictionary.Remove(name);
                // DestroyImmediate removes the window at once rather than at the end of the frame,
                // so a window of the same name created in the next loop never coexists with the
                // old one. The true argument allows destroying assets.
                DestroyImmediate(base1.gameObject, true);
                DestroyImmediate(base1);
                // Raised whenever any window is destroyed; this class only ever sets the flag to
                // true.
                isClosingWnd = true;
            }
        }
        //打开或者创建UI
        for (int j = 0; j < wndName.Count; j++)
        {
            string name = wndName[j];
            // Already built, so it is reused and not loaded again.
            if (uiDictionary.ContainsKey(name) && uiDictionary[name] != null) //已经创建过，不用重复创建
            {
                // NONE keeps whatever sub-page the window already had.
                if (_subType != SubGUIType.NONE)
                    uiDictionary[name].InitSubGUIType = _subType;

                // Closing an open window first means OpenUI always starts from a closed window, so
                // its open logic runs in full on every switch. This includes shared windows kept
                // from the previous screen.
                if (uiDictionary[name].isActiveAndEnabled)  //如果已经打开，则先关闭
                    uiDictionary[name].CloseUI();

                // The window is told which screen it is being opened on top of.
                uiDictionary[name].OpenUI(_baseOn);

                // Runs once per reused window and recomputes every top/bottom pair that currently
                // exists. Windows not yet created are skipped now and layered by the same call in
                // the GenGUI callback once they exist.
                SetCompareTop(_type, _baseOn);

                // Only a mutually exclusive window re-raises the current type. A screen made of
                // three exclusive windows therefore fires onUpdateOpenUIEvent up to four times in
                // one switch.
                if (uiDictionary[name].MutualExclusion)
                {
                    CurOpenType = _type;
                }

                // Skips the creation branch; each name is handled once, either reused or created.
                continue;
            }
            else
            {
                // Not built yet: GenGUI loads, registers and opens the window, then the callback
                // layers it over _baseOn and re-raises the current type, just like the reuse
                // branch. If the prefab is missing, GenGUI returns null before the callback, so
                // neither step happens for that name.
                GenGUI(name, true, _subType, _baseOn, (x)=> { SetCompareTop(_type, _baseOn); if (x.MutualExclusion) { CurOpenType = _type; } });
            }
        }
    }

    /// <summary>
    /// 切换到指定UI
    /// <param name="_type">切换到的UI类型</param>
    /// <param name="_baseOn">以什么为基础来切换UI</param>
    /// </summary>
    public void SwitchToUI(GUIType _type, GUIType _baseOn = GUIType.NONE)
    {
        // Same sequence as the overload above, but with no sub-page. Reused windows keep their
        // current InitSubGUIType, and new ones are created with SubGUIType.NONE.
        CurOpenType = _type;
        List<string> ls = null;
        if (_baseOn != GUIType.NONE)
        {
            // Same exemption as above: windows of the base screen survive even when they are
            // mutually exclusive.
            ls = GetUIByType(_baseOn);
        }

        // Collected before any removal, for the same enumeration reason as in the other overload.
        List<string> willDestoryUI = new List<string>();//要销毁的ui

        //找出需要销毁的ui
        foreach (string name in uiDictionary.Keys)
        {
            if (ls != null && ls.Contains(name)) continue;
            if (uiDictionary[name].MutualExclusion) //互斥，即只可能显示一个
            {
                willDestoryUI.Add(name);
            }
        }

        // Names listed here but absent from the dictionary are created in the last loop. An
        // unmapped type yields an empty list, so the call then only destroys exclusive windows
        // outside _baseOn and opens nothing.
        List<string> wndName = GetUIByType(_type);//要切换到的UI
        //销毁不需要的UI
        for (int i = 0; i < willDestoryUI.Count; i++)
        {
            string name = willDestoryUI[i];
            // A window shared by the old and new screens is kept and later closed and reopened
            // instead of being rebuilt.
            if (!wndName.Contains(name))  //先清理掉不必要的界面
            {
                GUIBase base1 = uiDictionary[name];
                // Close, unregister, then destroy: the same order as the sub-page overload.
                base1.CloseUI();
                uiDictionary[name] = null;
                uiDictionary.Remove(name);
                DestroyImmediate(base1.gameObject, true);
                DestroyImmediate(base1);
                isClosingWnd = true;
            }
        }
        //打开或者创建UI
        for (int j = 0; j < wndName.Count; j++)
        {
            string name = wndName[j];
            if (uiDictionary.ContainsKey(name) && uiDictionary[name] != null) //已经创建过，不用重复创建
            {
                // Closing first so OpenUI runs from a closed state even for windows left open by
                // the previous screen.
                if (uiDictionary[name].isActiveAndEnabled)  //如果已经打开，则先关闭
                    uiDictionary[name].CloseUI();

                uiDictionary[name].OpenUI(_baseOn);

                // Recomputed per reused window; a null _baseOn pairing returns at once inside
                // SetCompareTop.
                SetCompareTop(_type, _baseOn);

                if (uiDictionary[name].MutualExclusion)
                {
                    CurOpenType = _type;
                }

                continue;
            }
            else
            {
                // Passing SubGUIType.NONE keeps GenGUI from setting InitSubGUIType on the new
                // window.
                GenGUI(name, true, SubGUIType.NONE, _baseOn, (x) => { SetCompareTop(_type, _baseOn); if (x.MutualExclusion) { CurOpenType = _type; } });
            }
        }
    }


    /// <summary>
    /// 设置相对层次，确保X层级相对Y层级来说，始终是显示在Y之上的
    /// </summary>
    /// <param name="_top"></param>
    /// <param name="_bottom"></param>
    public void SetCompareTop(GUIType _top, GUIType _bottom)
    {
        // Layering needs both screens. NONE on either side, as in a switch with no _baseOn, leaves
        // all positions unchanged.
        if (_top == GUIType.NONE || _bottom == GUIType.NONE) return;

        // Names resolve to windows only if already created, and each created top window is paired
        // with each created bottom window. ARENE over MAINCITY gives up to 3 x 1 = 3 pair calls.
        List<string> top = GetUIByType(_top);
        List<string> bottom = GetUIByType(_bottom);

        if (top.Count == 0 || bottom.Count == 0) return;

        List<GUIBase> topGUI = new List<GUIBase>();
        for (int i = 0; i < top.Count; i++)
        {
            // A listed name that has not been created is skipped, not loaded.
            if (uiDictionary.ContainsKey(top[i]))
            {
                topGUI.Add(uiDictionary[top[i]]);
            }
        }

        // With no created top window there is nothing to move.
        if (topGUI.Count == 0) return;

        List<GUIBase> bottomGUI = new List<GUIBase>();
        for (int i = 0; i < bottom.Count; i++)
        {
            if (uiDictionary.ContainsKey(bottom[i]))
            {
                bottomGUI.Add(uiDictionary[bottom[i]]);
            }
        }
        if (topGUI.Count == 0) return;

        // An empty bottom list makes this loop run no pairs.
        for (int i = 0; i < topGUI.Count; i++)
        {
            for (int j = 0; j < bottomGUI.Count; j++)
            {
                SetCompareTop(topGUI[i], bottomGUI[j]);
            }
        }
    }

    /// <summary>
    /// 设置相对层次，确保X层级相对Y层级来说，始终是显示在Y之上的
    /// </summary>
    /// <param name="_top"></param>
    /// <param name="_bottom"></param>
    public void SetCompareTop(GUIBase _top, GUIBase _bottom)
    {
        // Null on either side is ignored, so callers can pass dictionary entries without checking
        // them.
        if (_top == null || _bottom == null) return;

        // A top window whose Layer is already higher is left where it is; only an equal or lower
        // Layer is moved.
        if (_top.Layer <= _bottom.Layer)
        {
            // x and y are kept, and z becomes -(bottom layer + 1000)/100. For example, a bottom
            // Layer of 5 gives z = -1005/100 = -10.05. The position is local to uIRoot, where
            // GenGUI placed the window at z 0. The value depends only on the bottom window, so
            // every top window moved over the same bottom gets the same z.
            _top.transform.localPosition = new Vector3(_top.transform.localPosition.x, _top.transform.localPosition.y, -((int)_bottom.Layer + 1000) / 100f);
        }
    }


    /// <summary>
    /// 打开指定名字的GUI
    /// <param name="_name">GUI预制对象的名字，默认为空则打开第一个找到的UI</param>
    /// </summary>
    public T OpenGui<T>(string _name = "") where T : GUIBase
    {
        // A non-empty name looks up that exact key. A null name also takes this branch, and
        // Dictionary.ContainsKey throws ArgumentNullException for it.
        if (_name != string.Empty)
        {
            if (uiDictionary.ContainsKey(_name))
            {
                // A present key is opened with GUIType.NONE before the cast. If the window is not
                // a T, it is still opened, but the method returns null.
                if (uiDictionary[_name] != null)
                {
                    uiDictionary[_name].OpenUI(GUIType.NONE);
                }
                return uiDictionary[_name] as T;
            }
        }
        else
        {
            // With no name, the first value that is a T in the dictionary's enumeration order is
            // chosen. Dictionary does not promise that order, so when several windows share a
            // type, which one opens is not fixed.
            T result = null;
            foreach (GUIBase item in uiDictionary.Values)
            {
                result = item as T;
                if (result != null)
                {
                    break;
                }
            }

            if (result != null)
            {
                // Opened with no base screen, so no layering happens here; call SetCompareTop
                // separately if it is needed.
                result.OpenUI(GUIType.NONE);
            }

            return result;
        }

        // Reached only for a name that was never created. Nothing is loaded here, unlike GenGUI.
        return null;
    }

    /// <summary>
    /// 关闭指定名字的GUI
    /// <param name="_name">指定名字</param>
    /// </summary>
    public T CloseGui<T>(string _name = "") where T : GUIBase
    {
        // Mirrors OpenGui but calls CloseUI. The window stays in the dictionary, so OpenGui or
        // SwitchToUI can reopen it without loading the prefab again.
        if (_name != string.Empty)
        {
            if (uiDictionary.ContainsKey(_name))
            {
                if (uiDictionary[_name] != null)
                {
                    uiDictionary[_name].CloseUI();
                }
                // The window is closed even when the cast to T fails and null is returned.
                return uiDictionary[_name] as T;
            }
        }
        else
        {
            // The first T in enumeration order is closed, under the same ordering rule as OpenGui.
            T result = null;
            foreach (GUIBase item in uiDictionary.Values)
            {
                result = item as T;
                if (result != null)
                {
                    break;
                }
            }

            if (result != null)
            {
                result.CloseUI();
            }

            return result;
        }

        // An unknown name closes nothing and returns null.
        return null;
    }


    /// <summary>
    /// 想获取任意指定UI脚本数据。
    /// </summary>
    /// <typeparam name="T">目标类型</typeparam>
    /// <param name="_name">键值 默认为空</param>
    /// <returns></returns>
    public T GetGui<T>(string _name = "") where T : GUIBase
    {
        // Pure lookup: nothing is opened, closed or created. An unknown name or a window of
        // another type gives null.
        if (_name != string.Empty)
        {
            if (uiDictionary.ContainsKey(_name))
            {
                return uiDictionary[_name] as T;
            }
        }
        else
        {
            // An empty name returns the first value castable to T, with the same ordering rule as
            // OpenGui.
            T result = null;
            foreach (GUIBase item in uiDictionary.Values)
            {
                result = item as T;
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        return null;
    }


    /// <summary>
    /// 释放指定类型的UI
    /// </summary>
    /// <param name="_type"></param>
    public void ReleaseGUI(GUIType _type)
    {
        // Destroys every created window the type lists, including shared ones such as
        // Hero_infors/bgWind that another screen may also be showing. The next screen that lists
        // them will create them again.
        List<string> ret = GetUIByType(_type);
        for (int i = 0; i < ret.Count; i++)
        {
            string name = ret[i];
            // Names never created are skipped, so releasing a type that is not open does nothing
            // and leaves CurOpenType alone.
            if (uiDictionary.ContainsKey(name) && uiDictionary[name] != null)
            {
                GUIBase base1 = uiDictionary[name];
                // Same close, unregister, destroy order as in SwitchToUI, so the window's close
                // logic runs before it disappears.
                base1.CloseUI();
                uiDictionary[name] = null;
                uiDictionary.Remove(name);
                DestroyImmediate(base1.gameObject, true);
                DestroyImmediate(base1, true);
                isClosingWnd = true;
                // Reset for each destroyed window, so onUpdateOpenUIEvent fires once per window:
                // three times for MALL if all three were created.
                CurOpenType = GUIType.NONE;
            }
        }
    }

    /// <summary>
    /// Hides every created window of the type but keeps them registered. Unlike ReleaseGUI nothing
    /// is destroyed, so reopening through SwitchToUI or OpenGui skips loading.
    /// </summary>
    public void CloseGUI(GUIType _type)
    {
        List<string> ret = GetUIByType(_type);
        foreach (string name in ret)
        {
            if (uiDictionary.ContainsKey(name) && uiDictionary[name] != null)
            {
                GUIBase base1 = uiDictionary[name];
                base1.CloseUI();
                // CurOpenType is reset for each window closed, firing the event each time. A type
                // with no created windows leaves it unchanged.
                CurOpenType = GUIType.NONE;
            }
        }
    }


    /// <summary>
    /// 销毁指定名字的GUI
    /// <param name="_name">GUI对象名字，默认为空则第一个找到的GUI销毁</param>
    /// </summary>
    public void ReleaseGUI<T>(string _name = "") where T : GUIBase
    {
        // Named path: the entry is taken out of the dictionary before CloseUI, the reverse of
        // ReleaseGUI(GUIType), so a lookup by this name already misses while CloseUI runs.
        if (_name != string.Empty)
        {
            if (uiDictionary.ContainsKey(_name))
            {
                GUIBase info = uiDictionary[_name];
                uiDictionary[_name] = null;
                uiDictionary.Remove(_name);

                // An entry whose value is null is only removed: no close, no destroy and no change
                // to CurOpenType.
                if (info != null)
                {
                    info.CloseUI();

                    DestroyImmediate(info.gameObject, true);
                    DestroyImmediate(info, true);
                    isClosingWnd = true;
                    CurOpenType = GUIType.NONE;
                }
            }
        }
        else
        {
            // Unnamed path: picks the first T found, with the same ordering rule as OpenGui.
            T result = null;
            foreach (GUIBase item in uiDictionary.Values)
            {
                result = item as T;
                if (result != null)
                {
                    break;
                }
            }

            if (result != null)
            {
                // Keys are the names passed to GenGUI, while the GameObject is renamed to the
                // loaded resource's own name, so the two need not match. result.name is only a
                // starting value until the real key is found.
                string name = result.name;
                foreach (KeyValuePair<string, GUIBase> pair in uiDictionary)
                {
                    // Reference comparison finds the exact entry that produced result, even if two
                    // keys hold windows of the same type.
                    if (pair.Value == result)
                    {
                        name = pair.Key;
                        break;
                    }
                }
                // Removal comes before CloseUI and destruction, matching the named path.
                if (uiDictionary.ContainsKey(name))
                {
                    uiDictionary[name] = null;
                    uiDictionary.Remove(name);
                }

                if (result != null)
                {
                    result.CloseUI();

                    DestroyImmediate(result.gameObject, true);
                    DestroyImmediate(result, true);
                    isClosingWnd = true;
                    CurOpenType = GUIType.NONE;
                }
            }
        }
    }

    /// <summary>
    /// 生成指定类型的GUI
    /// </summary>
    /// <param name="_type"></param>
    public void GenGUI(GUIType _type, bool _needOpen, SubGUIType _subType = 0, GUIType _baseOn = GUIType.NONE, Action<GUIBase> _callback = null)
    {
        // Creates a type's windows without the switch logic. Nothing is destroyed, and no layering
        // happens unless the callback does it.
        List<string> ret = GetUIByType(_type);
        foreach (string name in ret)
        {
            // An existing window is only opened, with GUIType.NONE and without being closed first.
            // _subType and _baseOn are not applied to it, but the callback still runs for it.
            if (uiDictionary.ContainsKey(name) && uiDictionary[name] != null)
            {
                if (_needOpen)
                {
                    uiDictionary[name].OpenUI(GUIType.NONE);
                }

                if (_callback != null)
                {
                    _callback(uiDictionary[name]);
                }

                continue;
            }

            // New windows go through the by-name overload, which does apply _subType and _baseOn.
            GenGUI(name, _needOpen, _subType,_baseOn, _callback);
        }
    }

    /// <summary>
    /// 创建指定名字的GUI
    /// <param name="_name">GUI预制对象的名字</param>
    /// </summary>
    public GUIBase GenGUI(string _name, bool _needOpen, SubGUIType _subType = 0, GUIType _baseOn = GUIType.NONE, Action<GUIBase> _callback = null)
    {
        // For an existing window the callback runs before OpenUI or CloseUI, while for a new one
        // it runs after OpenUI. The return value is whatever OpenUI or CloseUI returns.
        if (uiDictionary.ContainsKey(_name) && uiDictionary[_name] != null)
        {
            if (_callback != null)
            {
                _callback(uiDictionary[_name]);
            }

            // _needOpen false closes an existing window, whereas for a new window false only
            // leaves it inactive.
            return _needOpen ? uiDictionary[_name].OpenUI(GUIType.NONE) : uiDictionary[_name].CloseUI();
        }
 
        //检查资源
        UnityEngine.Object res = exResources.GetResource(ResourceType.GUI, _name);
        // A missing prefab logs and returns null before anything is instantiated or registered,
        // and the callback is not called.
        if (res == null)
        {
            Debug.LogError("找不到名为：" + _name + "的UI预制");
            return null;
        }

        // The as-cast yields a GameObject only when the resource is a GameObject prefab; the steps
        // below rely on that.
        GameObject obj = Instantiate(res) as GameObject;
        // Parenting under uIRoot makes the window follow the root across scene loads.
        obj.transform.parent = uIRoot.transform;
        // Assigning transform.parent keeps the world transform, so local scale and position are
        // reset afterwards. This places the window at the root's origin with unit scale;
        // SetCompareTop later changes only its z.
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        // Unity appends a clone suffix to instantiated names; copying the resource's name removes
        // it.
        obj.name = res.name;
        res = null;

        UIAnchor anchor = obj.GetComponent<UIAnchor>();
        // The window is deactivated right after creation. With _needOpen false it stays hidden,
        // and HasOpenMutualExclusionWnd does not count it.
        obj.SetActive(false);

        // Anchored windows are pointed at the UI camera held by GameCenter.
        if (anchor != null)
            anchor.uiCamera = GameCenter.cameraMng.uiCamera;

        GUIBase gui = obj.GetComponent<GUIBase>();
        // Registration happens before OpenUI and the callback, so a lookup by this name made
        // during either already finds the window.
        if (gui != null)
        {
            uiDictionary[_name] = gui;
            // NONE keeps the prefab's own sub-page setting; otherwise the sub-page is set before
            // OpenUI runs.
            if (_subType != SubGUIType.NONE)
                gui.InitSubGUIType = _subType;
            if (_needOpen)
            { 
                // Opened on the base screen passed in; the callback from SwitchToUI then does the
                // layering.
                gui.OpenUI(_baseOn);
            }

            if (_callback != null)
            {
                _callback(gui);
            }
            return gui;
        }
        else
        {
            // Without GUIBase the instantiated object stays under the root, inactive and
            // unregistered, and null is returned.
            Debug.LogError("在" + _name + " UI预制上找不到 GUIBase 组件！");
        }
               
        return null;
    }

    /// <summary>
    /// Maps a screen type to the ordered names that GenGUI passes to exResources as GUI resources.
    /// A new list is built on every call, so callers may change it freely. Many types share windows
    /// such as Hero_infors/topAndBottomWind and Hero_infors/bgWind, which lets SwitchToUI keep
    /// those alive when moving between such screens.
    /// </summary>
    protected  List<string> GetUIByType(GUIType _type)
    {
        List<string> result = new List<string>();
        switch (_type)
        {
            case GUIType.LOGIN:
                result.Add("Login/LoginWnd");
                break;
            case GUIType.MESSAGE:
                result.Add("Systexts_pane/MessgeUI");
                break;
            case GUIType.SECONDCONFIRM:
                result.Add("Unzip/MessgeUIWithoutConfig");
                break;
            case GUIType.FULLSCALE:
                result.Add("MainCity/Panel_Horn_UI");
                break;
            case GUIType.CHOOSE_CHAR:
                result.Add("PlayerSelect/PlayerWnd");
                break;
            case GUIType.CREATE_CHAR:
                result.Add("CreatePlayer/CreatePlayerWnd");
                break;
            case GUIType.TASK_FINDING:
                result.Add("Miscellany/Autopath");
                break;
            case GUIType.WAIT:
                result.Add("Land/Waiting_UI_new");
                break;
            case GUIType.LOADING:
                result.Add("Loading/LoadingWnd");
                break;
            case GUIType.AUTO_RECONNECT:
                result.Add("mainUI/waiting");
                break;
            case GUIType.RECONNECT:
                result.Add("Miscellany/ReconnectBox");
                break;
            case GUIType.RETURN_LOGIN:
                result.Add("Miscellany/ReturnLoginWnd");
                break;
            case GUIType.RETURN_EXIT:
                result.Add("Miscellany/ReturnExitWnd");
                break;
            case GUIType.MAINCITY:
                result.Add("MainCity/MainCity_UI");
                break;
            // MAINDUNGEON is made of three windows, created and opened in this order.
            case GUIType.MAINDUNGEON:
                result.Add("MainDungeon/MainDungeonUI");
                result.Add("MainDungeon/TeammateWnd");
                result.Add("MainDungeon/PanelTRBattleWnd");
                break;
            // TEAMMATEWND shows Team_ui/Team_manager, while MAINDUNGEON uses its own
            // MainDungeon/TeammateWnd; the two types share no window.
            case GUIType.TEAMMATEWND:
                result.Add("Team_ui/Team_manager");
                break;
            case GUIType.COSMETIC:
                result.Add("CharInf/ClothespressWnd");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.NPCDIALOGUE:
                result.Add("Mission_pane/NPC_dialog");
                break;
            case GUIType.PANELLOADING:
                result.Add("Miscellany/WaitYourAss");
                break;
            case GUIType.TREASURE:
                result.Add("TreasureExplore_New");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.GUILDDUNGEONDEAFWND:
                result.Add("Society (1)/Copyteam_dead");
                break;
            case GUIType.DEADWND:
                result.Add("Resurrection/Resurrection");
                break;
            case GUIType.DUNGEONDEADWND:
                result.Add("Resurrection/DeadInDungeon");
                break;
            case GUIType.DUNGEON_SELECT:
                result.Add("Dungeon/Panel_CC_CoppySelect");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.TASK_MAIN:
                // LoadBackGround runs first here, so the two shared windows come before Task_Wnd.
                // CHAT adds them after its own window, so creation order differs between types.
                LoadBackGround(result);
                result.Add("Task_Wnd/Task_Wnd");
                break;
            case GUIType.PREVIEW_MAIN:
                result.Add("CharInf/MainPlayerWnd");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.ARENE:
                result.Add("Arena/Arena_wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.SKILL:
                // SKILL lists the info panel before its own window, the opposite of STORE and
                // GROWUP, which changes which window is created first.
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                result.Add("Panel_skill_new");
                break;
            case GUIType.MALL:
                result.Add("Store/Store(new)");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.HEROEXPEDITION:
                result.Add("Hero_expedition/Hero_expedition");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.HEROMALL:
                result.Add("HeroChanllenge/Hero_Store(new)");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.CHAT:
                result.Add("Chatroom/Chat_box");
                LoadBackGround(result);
                break;
            case GUIType.SYSTEMSETTING:
                result.Add("Setting_wnd/Settings");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.STORE:
                result.Add("Panel_store_new");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.GUILDCREATE:
                result.Add("Society/Create_party_pane");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.MOUNT:
                result.Add("Mount/Mount");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.CHAPTER:
                result.Add("ChapterGuide/Chapter_Infor_pane");
                break;
            case GUIType.COUNTRYFIGHTWND:
                result.Add("FortGameplay/Fort_popup");
                break;
            case GUIType.COUNTRYENTOURAGEWND:
                result.Add("FortGameplay/Entourage_hireWnd");
                break;
            case GUIType.COUNTRYTOP:
                result.Add("FortGameplay/Fort_top");
                break;
            case GUIType.NEWTHINGSGET:
                result.Add("Miscellany/FreshNewAlert");
                break;
            case GUIType.CAMPJOIN:
                result.Add("Force/Create_force");
                break;
            case GUIType.CAMPMAIN:
                result.Add("Force/force2(new)");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.MILITARY:
                result.Add("Force/Rank (Texture)");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.GUILDMEMAPPLY:
                result.Add("Society/Applier_list");
                break;
            case GUIType.GROWCANONGUIDE:
                result.Add("Miscellany/PowerUp_guider");
                break;
            case GUIType.FIRSTCHARGETIP:
                result.Add("Miscellany/PowerUp_firstcharge");
                break;
            case GUIType.QUITWND:
                result.Add("Systexts_pane/QuitBox");
                break;
            case GUIType.GUILDLIST:
                result.Add("GuildUI/Panel_GuildList");
                break;
            case GUIType.CHAIRMANDELATEWND:
                result.Add("Society/Society_vote");
                break;
            case GUIType.GUILDMAIN:
                result.Add("Society/Society");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.WORSHIP:
                result.Add("Force/Force_admire");
                break;
            case GUIType.AUCTION:
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                result.Add("Auction/Panel_Auction_new");
                break;
            case GUIType.GEMUPWND:
                result.Add("Gem/GemUpWnd");
                break;
            case GUIType.GROWUP:
                result.Add("GrowUpWnd");
                result.Add("CharInf/Panel_PlayerBaseInfoWnd");
                break;
            case GUIType.STRENGTHEN:
                result.Add("Strengthening/Panel_CC_Strengthen");
                break;
            case GUIType.UPDATEASSET:
                result.Add("Unzip/UnzipWnd");
                break;
            case GUIType.ENTOURAGE:
                result.Add("Mercenary/Main_body");
                break;
            case GUIType.PRIVATEBOSS:
                result.Add("Mission_pane/Privacyboss_popup");
                break;
            case GUIType.STARUP:
                result.Add("Miscellany/StarUpgradebox");
                break;
            case GUIType.PET:
                result.Add("Pet_wnd/Pet");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.ENTOURAGE_MAIN:
                result.Add("Mercenary/Entourage_wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.POWERSAVING:
                result.Add("Miscellany/PowerSaving");
                break;
            case GUIType.MAINFIGHT:
                result.Add("mainUI/Main_zhandou");
                result.Add("mainUI/Renwu");
                result.Add("mainUI/Entourage_state");
                break;
            case GUIType.SKILLRELEASE:
                result.Add("mainUI/Skill_Button");
                break;
            case GUIType.LITTLEMAP:
                result.Add("mainUI/Map");
                break;
            case GUIType.TASK:
                result.Add("mainUI/Task");
                break;
            case GUIType.MENU:
                result.Add("Menu_Wnd/Menu_Wnd");
                break;
            case GUIType.SKILLUPGRADE:
                result.Add("Skill_Wnd/Skill_Wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.DEVOLOPERNAMES:
                result.Add("Miscellany/StuffBox");
                break;
            case GUIType.MONSTERHEAD:
                result.Add("Enemy/Enemy");
                break;
            case GUIType.BACKPACK:
                // BACKPACK, INFORMATION and STRENG share three windows, so switching among them
                // replaces only the first one.
                result.Add("Hero_infors/Bag");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Hero_infors/playerAvatarWind");
                break;
            case GUIType.MAINPLAYER_EQUIPMENT:
                result.Add("Hero_infors/playerAvatarWind");
                break;
            case GUIType.INFORMATION:
                result.Add("Hero_infors/Information");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Hero_infors/playerAvatarWind");
                break;
            case GUIType.STRENG:
                result.Add("Hero_infors/Streng");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Hero_infors/playerAvatarWind");
                break;
            case GUIType.ADVENTUREMALL:
                result.Add("AdventureStore/AdventureStore_Store");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.TOPPKMALLWND:
                result.Add("Toppk/toppk_store");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.GUILDWAGES:
                result.Add("Society (1)/gongzi");
                break;
            case GUIType.GUILDREDBOX:
                result.Add("Society (1)/hongbao");
                break;
            case GUIType.GUILDREDBOXRESULT:
                result.Add("Society (1)/resultsof_hongbao");
                break;
            case GUIType.HERORENT:
                result.Add("Society (1)/Herorent");
                break;
            case GUIType.GUILDNEWDUNGEON:
                result.Add("Society (1)/Teamcopy");
                break;
            case GUIType.GUILDCALL:
                result.Add("Society (1)/CallSet");
                break;
            case GUIType.GUILDDUNGEONAPPLY:
                result.Add("Society (1)/Heads_select");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.GUILDDUNGEONPLAYER:
                result.Add("Society (1)/player_select");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.GUILDEDAILY:
                result.Add("Society (1)/DailyQuest");
                break;
            case GUIType.GUILDSTROE:
                result.Add("Society (1)/guild_Store");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.NPCSTORE:
                result.Add("Society (1)/npc_Store");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.DUNGEONSTORE:
                result.Add("Dungeon/silver_store");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.GUILDKILLBOSSREWARD:
                result.Add("Society (1)/Teamcopy_killboss");
                break;
            case GUIType.LARGEMAP:
                result.Add("Scene_map/SceneMap");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.LOGINNOTICE:
                result.Add("Miscellany/PublicMsgBox");
                break;
            case GUIType.CHARGEVIP:
                result.Add("Recharge/VipCharge");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.TREASURESACTIVE:
                result.Add("Treasure/Treasure_wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.MOVESAND:
                result.Add("SandGameplay/SandCarry_wnd");
                break;
            case GUIType.SEVENTARGET:
                result.Add("SevendayTar/SevendayTar");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.ANCIENTRELIC:
                result.Add("Relic/Ancient_legacy_ui (Texture)");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.RELICUP:
                result.Add("Relic/Relic (Texture)");
                break;
            case GUIType.RANKING:
                result.Add("RankLadder/rankLadder");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.FRIEND:
                result.Add("Friend_New/Friend_New");
                break;
            case GUIType.TIMER:
                result.Add("Timer/Timer");
                break;
            case GUIType.TRIALS:
                result.Add("Trials/Trial_wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.WILDBOSS:
                result.Add("WildBoss/Wildboss");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.WILDBOSSWIN:
                result.Add("WildBoss/Afterkill_box");
                break;
            case GUIType.WILDBOSSFAIL:
                result.Add("WildBoss/Fail_box");
                break;
            case GUIType.SWEEP:
                result.Add("Miscellany/Sweep_popup");
                break;
            case GUIType.DUNGEON:
                result.Add("Dungeon/Dungen");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.STORYDUNGEON:
                result.Add("Dungeon/StoryDungeon");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.BATTLEFIELD:
                result.Add("BattleField/Battlefield_wnd");
                break;
            case GUIType.BATTLEFIGHTINFO:
                result.Add("BattleField/Battle_stateWnd");
                break;
            case GUIType.BATTLEFKILL:
                result.Add("BattleField/Godlike");
                break;
            case GUIType.BATTLESETTLEMENT:
                result.Add("BattleField/Battle_finish");
                break;
            case GUIType.BATTLESURE:
                result.Add("BattleField/Battlesure_popup");
                break;
            case GUIType.DAMAGESTATISTICSWND:
                result.Add("BattleField/DamageStatisticsWnd");
                break;
            case GUIType.KINGSQUARETOP:
                result.Add("mainUI/KingSquare_popup");
                break;
            case GUIType.OPENSERVICEACT:
                result.Add("ActivityInterface/Carnival_Activities");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.CHECKMENU:
                result.Add("Miscellany/CheckMenu");
                break;
            case GUIType.DUNGEONREADY:
                result.Add("Dungeon/Dungen_ready");
                break;
            case GUIType.BATTLEREADYWND:
                result.Add("BattleField/Activity_ready");
                break;
            case GUIType.RECOMMENDFRIENDS:
                result.Add("Friend_pane/AddFriends");
                break;
            case GUIType.HISTORYITEMS:
                result.Add("Friend_pane/History_pane");
                break;
            case GUIType.DUNGEONSETTLEMENT:
                result.Add("Miscellany/Level_finish");
                break;
            case GUIType.WEAKNETWORK:
                result.Add("Miscellany/WeakNetwork");
                break;
            case GUIType.BOXGOTITEM:
                result.Add("boxPanel/box");
                break;
            case GUIType.RECYCLE:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Recycle/Recycle_pane");
                break;
            case GUIType.QUICKTEAM:
                result.Add("Team_ui/Team");
                break;
            case GUIType.DailyActivity:
                LoadBackGround(result);
                result.Add("Day_sign/DaySign");
                break;
            case GUIType.MAILBOX:
                result.Add("Email/Email_box");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.PREVIEWOTHERS:
                result.Add("PlayerPreview/OtherPlayerWnd");
                result.Add("PlayerPreview/Preview_wnd");
                break;
            case GUIType.RANDCHEST:
                // The jackpot screens share both topAndBottomWind and Jackpot/JackpotNew, so
                // switching among them only replaces the third window.
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/TBox");
                break;
            case GUIType.JACKETPOTTINYSTORE:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/JackPotStore");
                break;
            case GUIType.JACKETPOTPLAYERCIRCLE:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/LuckWheel");
                break;
            case GUIType.JACKETPOTSYSTEMFINDBACK:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/SystemFindback");
                break;
            case GUIType.JACKETPOTLUCKYCIRCLE:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/Tarot");
                break;
            case GUIType.JACKETPOTGOLDBOX:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Jackpot/JackpotNew");
                result.Add("Jackpot_new/GoldBox");
                break;
            case GUIType.SEVENDAYSREWARD:
                // Each activity screen pairs ActivityInterface/Activities with one page and the
                // top bar, so moving between them keeps the frame window alive.
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/SevenRewardWnd (new)");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.PLAYERLEVELREWARD:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/LevelRewardWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.ONLINEREWARD:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/OnlineRewardWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.SDKREWARD:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/CDKWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.COMMONDREWARD:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/DaySign");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.HEROAWAKE:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/HeroAwake");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.EQUIPIMP:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/EquipImpWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.Gs:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/GSWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.SHAREGAME:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/ShareWnd");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.EXCHANGE:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/Exchange");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.FESTIVAL:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/Festival");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.PASSWORDRED:
                result.Add("ActivityInterface/Activities");
                result.Add("Activtiy_new/Password_Red");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.BINDPHONEWND:
                result.Add("ActivityInterface/Activities");
                result.Add("PhoneGift/phoneGift");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.CHARGEREWARD:
                // The recharge screens all start with Recharge/RechargeReward and the top bar, so
                // only the Recharge_new page changes between them.
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/FirstCharge");
                break;
            case GUIType.WEEKRECHARGE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/WeekCards");
                break;
            case GUIType.LOGINREDRECHARGE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/LoginRedReward");
                break;
            case GUIType.GROWRECHARGE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/GrowthFund");
                break;
            case GUIType.DAYCHARGEWND:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/DaliyRechargeSoHappy");
                break;
            case GUIType.REPEATRECHARGE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/RepeatCharge");
                break;
            case GUIType.SINGLERECHARGE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/SingleCharge");
                break;
            case GUIType.CHARGEGIFTWND:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/FuckingSoManyGifts");
                break;
            case GUIType.CHARGERANKWND:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/Recharge_rank");
                break;
            case GUIType.CONSUMERANKWND:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/Consume_rank");
                break;
            case GUIType.TIMELIMITBAG:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/TimeGift");
                break;
            case GUIType.FULLSERVICECHARE:
                result.Add("Recharge/RechargeReward");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Recharge_new/AllRechargRank");
                break;
            case GUIType.RANDOMCHESTBOX:
                result.Add("PopInforsSet/NewItems");
                break;
            case GUIType.SEARCHTREASURE:
                LoadBackGround(result);
                result.Add("Archaeology/Archaeology");
                break;
            case GUIType.ADVENTURE:
                LoadBackGround(result);
                result.Add("Archaeology/Adventure_wnd");
                break;
            case GUIType.POSTREWARD:
                LoadBackGround(result);
                result.Add("Archaeology/PostReward");
                break;
            case GUIType.BOXREWARD:
                result.Add("Miscellany/RecieveGifts");
                break;
            case GUIType.CAMPREWARD:
                LoadBackGround(result);
                result.Add("Force/Force_quest");
                break;
            case GUIType.HEROKILLER:
                result.Add("Hero_infors/bgWind");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("HeroChanllenge/Hero_chanllenge");
                break;
            case GUIType.HEROKILLERCONTINUE:
                result.Add("HeroChanllenge/HeroKillerContinueUI");
                break;
            case GUIType.ACHIEVEMENT:
                LoadBackGround(result);
                result.Add("Achievement/Achieve_wnd");
                break;
            case GUIType.ACHIEVESHOW:
                result.Add("Achievement/Achieve_popup");
                break;
            case GUIType.DAILYEVENTHELP:
                LoadBackGround(result);
                result.Add("Day_sign/Activities_guider");
                break;
            case GUIType.DART:
                LoadBackGround(result);
                result.Add("DartCar/Dart");
                break;
            case GUIType.DARTSELF:
                LoadBackGround(result);
                result.Add("DartCar/Dart_half");
                break;
            case GUIType.DURINGDIGTREATURE:
                result.Add("Miscellany/Dig_hole");
                break;
            case GUIType.CHATHORN:
                result.Add("Miscellany/BoardCast");
                break;
            case GUIType.DIAMONDBUYGOLD:
                result.Add("Miscellany/GoldFinger");
                break;
            case GUIType.NEWBIEGUIDE:
                result.Add("Gameguider/Gameguider");
                break;
            case GUIType.WELCOMEWND:
                result.Add("Miscellany/Welcome_wnd");
                break;
            case GUIType.LOGINADVERT:
                result.Add("Login_AD/Login_AD");
                break;
            case GUIType.SCENETIP:
                result.Add("mainUI/SceneTip");
                break;
            case GUIType.ABYSS:
                LoadBackGround(result);
                result.Add("Abyss/Abyss_wnd");
                break;
            case GUIType.EIO:
                result.Add("Offline_bonus/Offline_popup");
                result.Add("Hero_infors/topAndBottomWind");
                break;
            case GUIType.SFB:
                result.Add("SystemFindBack/SystemFindBack");
                break;
            case GUIType.PROTECTDART:
                result.Add("Miscellany/ProtectDart");
                break;
            case GUIType.CHANGENAME:
                result.Add("ChangeName/changeName");
                break;
            case GUIType.CALLEDGUILD:
                result.Add("Callup/Callup_guild");
                break;
            case GUIType.CALLEDCAMP:
                result.Add("Callup/Callup_camp");
                break;
            case GUIType.TFBOX:
                result.Add("Online_tbox/Tbox_popup");
                break;
            case GUIType.RECORDVOICE:
                result.Add("Chatroom/Speaker");
                break;
            case GUIType.GUILDEINVITED:
                result.Add("Society/Invitate_list");
                break;
            case GUIType.GROWBOOK:
                result.Add("Day_sign/Growth_helper(new)");
                break;
            case GUIType.RELEASETEAM:
                result.Add("Team_ui/Release_team");
                break;
            case GUIType.WILDACTIVITY:
                LoadBackGround(result);
                result.Add("Wild_activity/Wild_activity");
                break;
            case GUIType.BOXINGCLUB:
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Boxing_club/Boxing_club");
                break;
            case GUIType.ABYSSBOX:
                result.Add("DeepBox/DeepBox");
                break;
            case GUIType.CONTINUERECHARGE:
                // CONTINUERECHARGE shares the recharge frame but adds no top bar, so switching
                // here from another recharge screen destroys topAndBottomWind if it is mutually
                // exclusive.
                result.Add("Recharge/RechargeReward");
                result.Add("Recharge_new/ContiueRechargeGift");
                break;
            case GUIType.FITTINGROOM:
                result.Add("Fitting_room/Fittingroom_wnd");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                result.Add("Fitting_room/playeravatarWind");
                break;
            case GUIType.ChapterDungen:
                result.Add("Dungeon/Chapter_Dungen");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.TOPPK:
                result.Add("Toppk/Toppk");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.TOPPKSURE:
                result.Add("Toppk/Toppk_popup");
                break;
            case GUIType.TOPPKFINISH:
                result.Add("Toppk/skyladder_finish");
                break;
            case GUIType.ArtifactForge:
                result.Add("sqdz/Forge");
                result.Add("Hero_infors/topAndBottomWind");
                result.Add("Hero_infors/bgWind");
                break;
            case GUIType.STARREPUTATIONWND:
                result.Add("StarReputation/StarReputation");
                break;
            // Unmapped types, NONE included, reach here and yield an empty list.
            default:
                break;
        }

        // Callers treat an empty list as a type with no windows: SetCompareTop returns early and
        // ReleaseGUI and CloseGUI do nothing.
        return result;
    }

    /// <summary>
    /// Appends the shared top/bottom bar and background windows to the caller's list in place,
    /// after whatever is already there.
    /// </summary>
    private void LoadBackGround(List<string> _openlist)
    {
        _openlist.Add("Hero_infors/topAndBottomWind");
        _openlist.Add("Hero_infors/bgWind");
    }
    /// <summary>
    /// Same as LoadBackGround, but with the jackpot variant of the background window.
    /// </summary>
    private void LoadJackBackGround(List<string> _openlist)
    {
        _openlist.Add("Hero_infors/topAndBottomWind");
        _openlist.Add("Hero_infors/bgWind(Jackpot)");
    }

    /// <summary>
    /// 显示确认提示窗口
    /// 具体实现在继承此类的子类中
    /// </summary>
    /// <param name="_str">显示内容</param>
    public static void OpenMessegeBox(string _str, Action _ok, Action _no)
    {

    }
}
