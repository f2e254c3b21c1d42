/*
 * The screen-and-touch console, in place of a screen and NGUI's touch input (UICamera). The host
 * calls Execute with each line it reads between frames:
 *   show                 prints the active UI tree: one object a line, indented by depth, with each
 *                        label's text in quotes, toggles as [x]/[ ], inputs and sliders with values
 *   click <path>         touches the object at that path (names from a scene root, '/' between):
 *                        OnPress(true), OnPress(false), OnClick, as touch input sends them
 *   type <path> <text>   sets the input's value and submits it
 *   open <GUIType> [<SubGUIType>]   opens a window as a button of a window not in this slice would
 *                        (GameCenter.uIMng.SwitchToUI)
 *   quit                 Execute returns false
 * In a path, name#n is the n-th active child of that name (1 the first), for same-named clones.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class UIConsole
{
    public static bool Execute(string line, TextWriter output)
    {
        line = (line ?? "").Trim();
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp);
        string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        if (cmd == "quit") return false;
        if (cmd == "show")
            foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects()) Show(go.transform, 0, output);
        else if (cmd == "click") Click(rest, output);
        else if (cmd == "type") Type(rest, output);
        else if (cmd == "open") Open(rest, output);
        else if (cmd != "") output.WriteLine("commands: show | click <path> | type <path> <text> | open <GUIType> [<SubGUIType>] | quit");
        return true;
    }

    static void Show(Transform t, int depth, TextWriter output)
    {
        if (!t.gameObject.activeSelf) return;
        string s = new string(' ', depth * 2) + t.name;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null) s += " \"" + label.text.Replace("\n", "\\n") + "\"";
        UIToggle toggle = t.GetComponent<UIToggle>();
        if (toggle != null) s += toggle.value ? " [x]" : " [ ]";
        UIInput input = t.GetComponent<UIInput>();
        if (input != null) s += " input \"" + input.value + "\"";
        UIProgressBar bar = t.GetComponent<UIProgressBar>();
        if (bar != null) s += " value " + bar.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        UIButton button = t.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) s += " (disabled)";
        output.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, output);
    }

    // The active object at path, or null. Where names repeat, every match is tried.
    public static GameObject Find(string path)
    {
        string[] names = path.Trim('/').Split('/');
        foreach (GameObject go in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Transform t = Find(go.transform, names, 0);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static Transform Find(Transform t, string[] names, int i)
    {
        if (!t.gameObject.activeSelf || t.name != names[i].Split('#')[0]) return null;
        if (i == names.Length - 1) return t;
        string[] next = names[i + 1].Split('#');
        int n = next.Length > 1 ? int.Parse(next[1]) : 0;
        for (int c = 0; c < t.childCount; c++)
        {
            Transform child = t.GetChild(c);
            if (n > 0 && (!child.gameObject.activeSelf || child.name != next[0] || --n > 0)) continue;
            Transform found = Find(child, names, i + 1);
            if (found != null || next.Length > 1) return found;
        }
        return null;
    }

    static void Open(string rest, TextWriter output)
    {
        string[] types = rest.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        GUIType type;
        SubGUIType sub = SubGUIType.NONE;
        if (types.Length == 0 || !System.Enum.TryParse(types[0], out type) || (types.Length > 1 && !System.Enum.TryParse(types[1], out sub)))
        {
            output.WriteLine("no window type " + rest);
            return;
        }
        GameCenter.uIMng.SwitchToUI(type, sub);
    }

    static void Click(string path, TextWriter output)
    {
        GameObject go = Find(path);
        if (go == null) { output.WriteLine("no active object at " + path); return; }
        // Touch input only finds objects whose collider, if they have one, is on; a disabled
        // button has its collider off.
        Collider box = go.GetComponent<Collider>();
        UIButton button = go.GetComponent<UIButton>();
        if ((box != null && !box.enabled) || (button != null && !button.isEnabled))
        {
            output.WriteLine(path + " takes no touch");
            return;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    // The path is the longest start of the line that names an active input; the rest is the text.
    static void Type(string rest, TextWriter output)
    {
        for (int i = rest.Length; i > 0; i = rest.LastIndexOf(' ', i - 1))
        {
            GameObject go = Find(rest.Substring(0, i));
            UIInput input = go == null ? null : go.GetComponent<UIInput>();
            if (input == null) continue;
            input.value = i < rest.Length ? rest.Substring(i + 1) : "";
            input.Submit();
            return;
        }
        output.WriteLine("no active input at " + rest);
    }
}
