/*
 * A notice window that leaves mutual exclusion off and sits on the topmost GUI layer; opening and
 * closing do nothing beyond the base window.
 */
using UnityEngine;
public class WeakNetworkWnd : GUIBase {
	
	public WeakNetworkWnd() {
	}

	#region unity func

	private void Awake() {
		mutualExclusion = false;
		Layer = GUIZLayer.TOPMOST;
	}
	
	#endregion

	protected override void OnOpen() {
		base.OnOpen();
	}
	
	protected override void OnClose() {
		base.OnClose();
	}
}
