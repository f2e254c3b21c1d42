/*
 * Stand-in for NGUI's layout and panels (UIGrid, UITable, UIPanel, UIScrollView, SpringPanel,
 * UICenterOnChild, UIWrapContent, UIRoot, UIAnchor) and the helpers NGUITools and NGUIMath. Positions are numbers:
 * a panel's clip region is its view size around clipOffset.
 */
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    bool mReposition;

    public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }
    void Update() { if (mReposition) Reposition(); }

    public void AddChild(Transform t)
    {
        t.parent = transform;
        Reposition();
    }

    // Children in order, left to right then top to bottom (Horizontal), maxPerLine a line.
    public void Reposition()
    {
        mReposition = false;
        int x = 0, y = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (hideInactive && !t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (maxPerLine > 0 && ++x >= maxPerLine) { x = 0; ++y; }
            else if (maxPerLine <= 0) ++x;
        }
    }
}

// Lays children out in rows of `columns` cells (0: one row), each cell as big as the widgets of
// its column and row, top-left first.
public class UITable : MonoBehaviour
{
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    bool mReposition;

    public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

    void Start() { Reposition(); }
    void Update() { if (mReposition) Reposition(); }

    public void Reposition()
    {
        mReposition = false;
        System.Collections.Generic.List<Transform> list = new System.Collections.Generic.List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        int cols = columns > 0 ? columns : Mathf.Max(list.Count, 1);
        int rows = (list.Count + cols - 1) / cols;
        Vector3[] mins = new Vector3[list.Count], maxs = new Vector3[list.Count];
        float[] colW = new float[cols], rowH = new float[rows];
        for (int i = 0; i < list.Count; i++)
        {
            NGUIMath.WidgetRect(list[i], list[i], out mins[i], out maxs[i]);
            colW[i % cols] = Mathf.Max(colW[i % cols], maxs[i].x - mins[i].x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], maxs[i].y - mins[i].y);
        }
        float y = 0;
        for (int r = 0; r < rows; r++)
        {
            float x = 0;
            for (int c = 0; c < cols && r * cols + c < list.Count; c++)
            {
                int i = r * cols + c;
                Transform t = list[i];
                t.localPosition = new Vector3(x + padding.x - mins[i].x, -(y + padding.y) - maxs[i].y, t.localPosition.z);
                x += colW[c] + padding.x * 2f;
            }
            y += rowH[r] + padding.y * 2f;
        }
    }
}

public class UIPanel : UIRect
{
    public int depth;
    public Vector2 clipOffset = Vector2.zero;
    // Size of the clip region; 0 for none (then the view is the screen).
    public float width, height;
    float mAlpha = 1f;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    public Vector2 GetViewSize()
    {
        return width > 0f ? new Vector2(width, height) : new Vector2(Screen.width, Screen.height);
    }

    // The move that brings the rectangle min..max (panel space) inside the clip region, or makes it
    // cover the region when it is larger.
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector2 size = GetViewSize();
        return new Vector3(Constrain(min.x, max.x, clipOffset.x - size.x * 0.5f, clipOffset.x + size.x * 0.5f),
            Constrain(min.y, max.y, clipOffset.y - size.y * 0.5f, clipOffset.y + size.y * 0.5f), 0f);
    }

    static float Constrain(float min, float max, float amin, float amax)
    {
        bool fits = max - min <= amax - amin;
        if (fits ? min < amin : min > amin) return amin - min;
        if (fits ? max > amax : max < amax) return amax - max;
        return 0f;
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public float momentumAmount = 35f;
    public OnDragNotification onDragFinished;
    UIPanel mPanel;
    Vector3 mStartPos;
    bool mStarted;

    public UIPanel panel { get { Init(); return mPanel; } }

    void Awake() { Init(); }

    void Init()
    {
        if (mStarted) return;
        mStarted = true;
        mPanel = GetComponent<UIPanel>();
        mStartPos = transform.localPosition;
    }

    // Bounds of the content's widgets, in this object's space.
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
    }

    // Back to where the content started.
    public void ResetPosition()
    {
        Init();
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        MoveRelative(mStartPos - transform.localPosition);
    }

    // A wheel turn: moves the content by delta times momentumAmount along the scroll direction.
    public void Scroll(float delta)
    {
        float d = delta * momentumAmount;
        MoveRelative(movement == Movement.Vertical ? new Vector3(0f, d, 0f) : new Vector3(d, 0f, 0f));
    }
}

// Moves a panel's object to target over frames, moving the clip region the other way.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        Vector3 before = transform.localPosition;
        float t = 1f - (float)System.Math.Exp(-strength * Mathf.Min(Time.deltaTime, 1f));
        Vector3 after = Vector3.Lerp(before, target, t);
        if ((after - target).sqrMagnitude < 0.01f) after = target;
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) sv.MoveRelative(after - before);
        else transform.localPosition = after;
        if (after == target)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

// Tells which child of this object sits nearest the centre of the panel above it.
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject
    {
        get
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
            Transform space = panel != null ? panel.transform : transform.parent;
            Vector3 centre = panel != null ? (Vector3)panel.clipOffset : Vector3.zero;
            GameObject best = null;
            float bestDist = float.MaxValue;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform t = transform.GetChild(i);
                if (!t.gameObject.activeSelf) continue;
                float d = (NGUIMath.ToSpace(space, t, Vector3.zero) - centre).sqrMagnitude;
                if (d < bestDist) { bestDist = d; best = t.gameObject; }
            }
            return best;
        }
    }
}

// Lays its children out itemSize apart along the scroll view's direction, in the order they stand.
public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;

    public void SortBasedOnScrollMovement()
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        bool vertical = sv != null && sv.movement == UIScrollView.Movement.Vertical;
        Transform[] children = new Transform[transform.childCount];
        for (int i = 0; i < children.Length; i++) children[i] = transform.GetChild(i);
        // stable: children standing at the same place keep their order
        Transform[] list = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(children, t => vertical ? -t.localPosition.y : t.localPosition.x));
        for (int i = 0; i < list.Length; i++)
            list[i].localPosition = vertical ? new Vector3(0f, -i * itemSize, 0f) : new Vector3(i * itemSize, 0f, 0f);
    }

    // Moves the children that scrolled out of the panel's view round to the other end; without
    // scrolling past the content, as here, every child stays.
    public void WrapContent()
    {
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
}

public class UIAnchor : MonoBehaviour
{
    Camera mCamera;

    public Camera uiCamera { get { return mCamera; } set { mCamera = value; } }
}

public static class NGUITools
{
    // Destroys the object; a GameObject leaves its parent at once.
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }
}

public static class NGUIMath
{
    // A point of t's space in the space of root (an ancestor of t, or null for the top).
    public static Vector3 ToSpace(Transform root, Transform t, Vector3 p)
    {
        for (; t != null && t != root; t = t.parent)
        {
            Vector3 s = t.localScale;
            p = t.localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + t.localPosition;
        }
        return p;
    }

    // Corners of the active widgets under t (t included), in root's space. A label counts with
    // its printed size.
    public static bool WidgetRect(Transform root, Transform t, out Vector3 min, out Vector3 max)
    {
        min = Vector3.zero;
        max = Vector3.zero;
        bool any = false;
        foreach (UIWidget w in t.GetComponentsInChildren<UIWidget>(false))
        {
            UILabel l = w as UILabel;
            Vector2 size = l != null ? l.printedSize : w.localSize;
            Vector2 po = w.pivotOffset;
            Vector3 a = ToSpace(root, w.transform, new Vector3(-po.x * size.x, -po.y * size.y, 0f));
            Vector3 b = ToSpace(root, w.transform, new Vector3((1f - po.x) * size.x, (1f - po.y) * size.y, 0f));
            Vector3 lo = new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), 0f);
            Vector3 hi = new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), 0f);
            if (!any) { min = lo; max = hi; any = true; continue; }
            min = new Vector3(Mathf.Min(min.x, lo.x), Mathf.Min(min.y, lo.y), 0f);
            max = new Vector3(Mathf.Max(max.x, hi.x), Mathf.Max(max.y, hi.y), 0f);
        }
        return any;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }

    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        Vector3 min, max;
        WidgetRect(relativeTo, content, out min, out max);
        Bounds b = new Bounds((min + max) * 0.5f, max - min);
        return b;
    }
}
