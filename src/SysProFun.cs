/*
 * Shows one system-open config entry as an icon with a bold name, and opens a tip panel for that
 * entry when the button is clicked. ShowID must run before a click, since it stores the entry that
 * ClickShowTip hands to the tip, and it moves pos onto the icon so the tip can animate from there.
 */
using UnityEngine;

public class SysProFun : MonoBehaviour
{
	public UISprite funIcon;
	public UILabel funName;
	public SysProFunTip tip;
	public GameObject showFunBtn;
	
	public GameObject pos;
	/// <summary>
	/// Set by the latest ShowID call and becomes null when that lookup finds nothing.
	/// </summary>
	private SysOpenRef refInfo;

	void Awake()
	{
		if(showFunBtn != null)
			UIEventListener.Get(showFunBtn).onClick += this.ClickShowTip;
	}
	
	public void ShowID(int ID)
	{
		refInfo = ConfigMng.Instance.GetSysOpenRef (ID);
		if (refInfo != null)
		{
			if(pos!=null)
				pos.transform.position = funIcon.gameObject.transform.position;
			if (funIcon != null) {
				funIcon.spriteName = refInfo.icon;
			}
			if (funName != null) {
				// The "[b]" prefix is NGUI markup that renders the name in bold.
				funName.text = "[b]"+refInfo.sysName;
			}
			if(tip!=null)
			{
			}
		}
	}
	
	public void ShowID(int ID, bool isOpen)
	{
		refInfo = ConfigMng.Instance.GetSysOpenRef (ID);
		if (refInfo != null)
		{
			if(pos!=null)
				pos.transform.position = funIcon.gameObject.transform.position;
			if (funIcon != null) {
				funIcon.spriteName = refInfo.icon;
			}
			if (funName != null) {
				funName.text = "[b]"+refInfo.sysName;
			}
			if(tip!=null)
			{
			}
		}
	}
	
	protected void ClickShowTip(GameObject obj)
	{
		if (tip!=null)
		{
			tip.gameObject.SetActive(true);
			// The local position of pos becomes the start of the tip's position tween.
			tip.SetTipID(refInfo, pos.transform.localPosition);
		}
	}
}
