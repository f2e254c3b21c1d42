/*
 * Prompt offering a recharge shortcut. Either button hides it, and the recharge button also opens
 * the VIP charge screen on its recharge tab.
 */
using UnityEngine;

public class RechangeTipBox : MonoBehaviour {

    public GameObject closeBtn;
    public GameObject rechangeBtn;

	// Use this for initialization
	void Awake () {
        UIEventListener.Get(closeBtn).onClick += CloseThis;
        UIEventListener.Get(rechangeBtn).onClick += TrunToRechange;
	}

    protected void TrunToRechange(GameObject obj)
    {
        this.gameObject.SetActive(false);
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }

    protected void CloseThis(GameObject obj)
    {
        this.gameObject.SetActive(false);
    }
}
