/*
 * Hosts the rank window's two tabs, the rank view and the honour shop, switching the sub window
 * from whichever toggle is on. Opening runs the prize reminder and the tab switch; the prize event
 * keeps the reminder dot in step with whether a rank prize can be claimed. InitSubWndState turns
 * the requested sub window into the matching toggle.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class MilitaryMainWnd : GUIBase {
	public enum MilitaryType{
		BASE,
		MALL
	}

	/// <summary>
	/// Toggle positions must follow the MilitaryType order: BASE at 0, MALL at 1.
	/// </summary>
	public UIToggle[]				toggles = new UIToggle[ 2 ];
	public NomalMallWnd				normalMall;
	public GameObject				tip;

	public MilitaryMainWnd() {
	}

	#region Unity Func
	
	private void Awake() {
		mutualExclusion = true;
	}
	
	protected override void OnOpen() {
		base.OnOpen();
		SetTip();
		SwitchToWnd();
	}
	
	protected override void OnClose() {
		base.OnClose();
	}

	#endregion

	#region Event
	protected override void HandEvent(bool _bind) {
		base.HandEvent(_bind);
		if (_bind) {
			GameCenter.campMng.OnGotPrizeEvent += SetTip;
			for (int i =0; i<toggles.Length; i++) {
				EventDelegate.Add(toggles[i].onChange, SwitchToWnd);
			}
		} else {
			GameCenter.campMng.OnGotPrizeEvent -= SetTip;
			for (int i =0; i<toggles.Length; i++) {
				EventDelegate.Remove(toggles[i].onChange, SwitchToWnd);
			}
		}
	}

	#endregion
	
	protected override void InitSubWndState() {
		base.InitSubWndState();
		switch (curSubGUIType) {
		case SubGUIType.MILITARYBASE:
			if (toggles[(int)MilitaryType.BASE] != null) {
				toggles[(int)MilitaryType.BASE].value = true;
			}
			break;
		case SubGUIType.MILITARYMALL:
			if (toggles[(int)MilitaryType.MALL] != null) {
				toggles[(int)MilitaryType.MALL].value = true;
			}
			break;
		}
	}
	
	/// <summary>
	/// The first toggle that is on wins; with none on, the rank view is used.
	/// </summary>
	private void SwitchToWnd() {
		MilitaryType temp = MilitaryType.BASE;
		for (int i = 0; i < toggles.Length; i++) {
			if (toggles[i].value == true) {
				temp = (MilitaryType)i;
				break;
			}
		}
		switch (temp) {
		case MilitaryType.BASE:
			SwitchToSubWnd(SubGUIType.MILITARYBASE);
			break;
		case MilitaryType.MALL:
			// The shop is set to the honour shop type before it is shown.
			normalMall.UpdataMallType(MallType.HORNORMALL);
			SwitchToSubWnd(SubGUIType.MILITARYMALL);
			break;
		}
	}

	private void SetTip() {
		// The reminder dot shows only while a rank prize can be claimed.
		tip.SetActive(GameCenter.campMng.MyCampInfo.CanGetPrize);
	}
}
