/*
 * NGUI tween that counts a UILabel's integer text from one value to another. Begin reads the
 * label's current number as the start, so the count always continues from what is on screen.
 */
using UnityEngine;

[AddComponentMenu("NGUI/lanrero/Tween/intNum")]

public class TweenNum : UITweener
{
    public int from ;
    public int to ;

    UILabel mUIlabel;

    /// <summary>
    /// UIlabel.
    /// </summary>
    public int Num
    {
        get
        {
            // Empty or non-numeric text reads as 0, so Begin then counts from 0.
            int n;
            if (mUIlabel != null && int.TryParse(mUIlabel.text, out n))
                return n;
            else
                return 0;
        }
        set
        {
            if (mUIlabel != null)
                mUIlabel.text = value.ToString();
        }
    }

    /// <summary> Cache the cast.</summary>
    void Awake ()
    {
        mUIlabel = gameObject.GetComponent<UILabel>();
        if (mUIlabel == null)
            mUIlabel = gameObject.AddComponent<UILabel>();
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // The cast truncates toward zero: from 0 to 100 at factor 0.505 shows 50.
        Num = (int)(from * (1 - factor) + to * factor);
    }

    /// <summary>
    /// Starts the Tween on the game object.
    /// </summary>
    static public TweenNum Begin(GameObject go, float duration, int num)
    {
        TweenNum comp = UITweener.Begin<TweenNum>(go, duration);

        comp.from = comp.Num;

        comp.to = num;

        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
