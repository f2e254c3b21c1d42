/*
 * Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UILabel, UITexture,
 * UIAtlas) and the game's UISpriteEx: no drawing, each widget keeps the state the code sets and reads.
 */
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public delegate void OnDimensionsChanged();

    public OnDimensionsChanged onChange;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public Color color = Color.white;
    public Shader shader;
    int mWidth = 100, mHeight = 100;

    public override float alpha { get { return color.a; } set { color.a = value; } }
    public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    // Where the pivot sits in the rectangle: (0,0) bottom-left, (1,1) top-right.
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    public void SetDimensions(int w, int h)
    {
        if (w == mWidth && h == mHeight) return;
        mWidth = w;
        mHeight = h;
        MarkAsChanged();
    }

    // x, y: the bottom-left corner in the parent's space.
    public void SetRect(float x, float y, float w, float h)
    {
        Vector2 po = pivotOffset;
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(x + w * po.x, y + h * po.y, p.z);
        SetDimensions(Mathf.RoundToInt(w), Mathf.RoundToInt(h));
    }

    public virtual void MarkAsChanged()
    {
        if (onChange != null) onChange();
    }

    // Sizes the widget to its art's pixels; there is no art, so the size stays.
    public virtual void MakePixelPerfect() { }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum Flip { Nothing, Horizontally, Vertically, Both }

    public Type type = Type.Simple;
    public Flip flip = Flip.Nothing;
    float mFill = 1f;

    public float fillAmount
    {
        get { return mFill; }
        set { float f = Mathf.Clamp01(value); if (f != mFill) { mFill = f; MarkAsChanged(); } }
    }
}

public class UISprite : UIBasicSprite
{
    public string spriteName;
    UIAtlas mAtlas;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
}

// The game's sprite with a gray (disabled) look.
public class UISpriteEx : UISprite
{
    public enum ColorGray { normal = 0, Gray = 1, NORMAL = 0, GRAY = 1 }

    ColorGray mGray = ColorGray.normal;

    public ColorGray IsGray
    {
        get { return mGray; }
        set { if (mGray != value) { mGray = value; MarkAsChanged(); } }
    }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    public int fontSize = 16;
    public bool applyGradient;
    string mText = "";

    public string text
    {
        get { return mText; }
        set { if (value == null) value = ""; if (mText != value) { mText = value; MarkAsChanged(); } }
    }

    // Text size without a font: a wide (CJK) character is fontSize across, others half that.
    // NGUI's [..] markup is not counted.
    public Vector2 printedSize
    {
        get
        {
            float w = 0, lineW = 0;
            int lines = 1;
            bool tag = false;
            foreach (char c in mText)
            {
                if (c == '\n') { lines++; lineW = 0; continue; }
                if (c == '[') tag = true;
                if (!tag) { lineW += c > 0x2E7F ? fontSize : fontSize * 0.5f; if (lineW > w) w = lineW; }
                if (c == ']') tag = false;
            }
            return new Vector2(w, lines * fontSize);
        }
    }
}

public class UIAtlas : MonoBehaviour { }
