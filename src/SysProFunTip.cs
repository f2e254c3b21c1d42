/*
 * Fills a tip panel from a system-open entry and animates it into view, and its close button hides
 * it again. SetTipID writes the icon, description and bold name, then shows the level and task
 * lines only for nonzero values, and restarts both tweens.
 */
using UnityEngine;

public class SysProFunTip : MonoBehaviour
{
	public GameObject closeBtn;
	public UILabel funLv;
	public UILabel funTask;
	public UISprite funPic;
	public UILabel funDes;
	public UILabel funName;
	public TweenPosition tweenPos;
	public TweenScale tweenScale;

	void Awake()
	{
		if(closeBtn != null)
			UIEventListener.Get(closeBtn).onClick += this.ClickCloseTip;
	}
	
	/// <summary>
	/// A null _info changes nothing, so the panel keeps whatever it showed last.
	/// </summary>
	public void SetTipID(SysOpenRef _info, Vector3 _pos) 
	{
		if (_info != null) {
			if(funPic != null)
				funPic.spriteName = _info.icon;
			if (funDes != null) {
				funDes.text = _info.text;
			}
			if (funName != null) {
				funName.text = "[b]"+_info.sysName;
			}
			if(funLv != null)
			{
				// An openLvl of 0 blanks and hides the level line; for example, 30 shows "[b]30".
				if(_info.openLvl != 0)
				{
					funLv.text = "[b]"+_info.openLvl.ToString();
					funLv.gameObject.SetActive(true);
				}
				else
				{
					funLv.text = string.Empty;
					funLv.gameObject.SetActive(false);
				}
			}
			if(funTask != null)
			{
				if(_info.openTask != 0)
				{
					// The task line shows the name of the task step looked up with 1 and openTask.
					funTask.text = "[b]"+ConfigMng.Instance.GetTaskStepRef(1,_info.openTask).name;
					funTask.gameObject.SetActive(true);
				}
				else
				{
					funTask.text = string.Empty;
					funTask.gameObject.SetActive(false);
				}
			}
			if(tweenPos !=null)
			{
				tweenPos.from = _pos;
				// Resetting before PlayForward replays the animation on every opening, even after
				// an earlier run has finished.
				tweenPos.ResetToBeginning();
				tweenPos.PlayForward();
			}
			if(tweenScale !=null)
			{
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
			}
		}
	}

	public void ClickCloseTip(GameObject obj)
	{
		// The panel is only hidden, so SysProFun can activate it again on the next click.
		gameObject.SetActive (false);
	}
}
