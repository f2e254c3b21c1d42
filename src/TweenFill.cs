/*
 * NGUI tween that animates a sprite's fill from one value to another. For Filled sprites it drives
 * fillAmount. For any other type it scales the transform against the scale cached in Awake, where
 * 1 means the original size, and it hides the sprite when the value is almost zero. The Begin
 * overloads start the tween through UITweener.Begin. A duration of zero or less samples the end
 * state at once and disables the component.
 */
using UnityEngine;



public class TweenFill : UITweener
{
    public float from = 1f;
    public float to;

    UISprite mSprite;
    private Vector2 mSize = Vector2.zero;

    public float Fill
    {
        get
        {
            if (mSprite != null)
            {
                // If Filled, fillAmount is only a percentage.
                if (mSprite.type == UIBasicSprite.Type.Filled) return mSprite.fillAmount;

                // Else assume it's a percentage of the size where 100% = 1f
                return mSprite.transform.localScale.x / mSize.x;
            }
            return 0;
        }
        set
        {
            if (mSprite != null)
            {
                if (mSprite.type == UIBasicSprite.Type.Filled)
                {
                    mSprite.fillAmount = value;
                }
                else
                {
                    // Both x and y scale with the value: a cached size of (200, 20) at 0.5 becomes
                    // (100, 10), and z is kept.
                    Vector3 ls = new Vector3(mSize.x * value, mSize.y * value, mSprite.transform.localScale.z);
                    mSprite.transform.localScale = ls;

                    if (mSprite != null)
                    {
                        // Below 0.001 the sprite is disabled, so a bar shrunk to nothing is hidden
                        // rather than drawn.
                        if (value > 0.001f)
                        {
                            mSprite.enabled = true;
                            mSprite.MarkAsChanged();
                        }
                        else
                        {
                            mSprite.enabled = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cache the progress bar's width and height.
    /// </summary>
    void Awake() 
    {
        mSprite = GetComponent<UISprite>();
        // The object's scale at Awake counts as 100% for non-Filled sprites.
        mSize = transform.localScale;
    }

    /// <summary>
    /// Update the progress bar's value based on the factor.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { Fill = Mathf.Lerp(from, to, factor); }

    /// <summary>
    /// Starts the Tween on the game object.
    /// </summary>
    static public TweenFill Begin(GameObject go, float duration)
    {
        TweenFill comp = UITweener.Begin<TweenFill>(go, duration);
        // Applies the existing from value right away and tweens toward the to value already set on
        // the component.
        comp.Fill = comp.from;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        else
        {
            comp.enabled = true;
        }
        return comp;
    }

    static public TweenFill Begin(GameObject go, float duration,float from,float to)
    {
        TweenFill comp = UITweener.Begin<TweenFill>(go, duration);
        // Sets both ends, but the sprite keeps its current fill until the first tween update
        // writes from.
        comp.from = from;
        comp.to = to;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        else
        {
            comp.enabled = true;
        }
        return comp;
    }

    static public TweenFill Begin(GameObject go, float duration, float scale)
    {
        TweenFill comp = UITweener.Begin<TweenFill>(go, duration);
        // Starts from the existing from value and sets the target to scale.
        comp.Fill = comp.from;
        comp.to = scale;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        else
        {
            comp.enabled = true;
        }
        return comp;
    }
}
