/*
 * Shows a UILabel counting as an integer from a start value to a target over the tween's duration,
 * driven by the UITweener factor.
 */
using UnityEngine;

public class TweenerUILabel : UITweener {
	public int from;
	public int to;

	private UILabel mTrans;

	public TweenerUILabel() {
	}

	public UILabel cachedUIlabel {
		get {
			if (mTrans == null) {
				mTrans = transform.GetComponent<UILabel>();
			}
			return mTrans;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished) {
		// Linear blend, truncated toward zero: from 0, to 100 at factor 0.25 shows 25.
		cachedUIlabel.text = "" + (int)(from * (1f - factor) + to * factor);
	}

	public static TweenerUILabel Begin(GameObject go, float duration, int pos, int start) {
		TweenerUILabel comp = UITweener.Begin<TweenerUILabel>(go, duration);
		comp.from = start;
		comp.to = pos;

		// A zero or negative duration writes the final value at once and stops the tween.
		if (duration <= 0) {
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
