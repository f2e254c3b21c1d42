/*
 * Death screen for a guild dungeon. It greys the main camera while it is shown, sends a reborn
 * request, or sends a quit request after a confirmation message. It closes itself when the reborn
 * manager reports a reborn of type 2. After each click the reborn button's collider is turned off
 * for two seconds, so the request cannot be sent again at once.
 */
using UnityEngine;

public class GuildRebornWnd : GUIBase
{
	public UIButton rebornBtn;
    public UIButton quitBtn;

	protected bool isEnough;

	protected void Awake()
	{
		if(null != rebornBtn)
		{
			UIEventListener.Get(rebornBtn.gameObject).onClick = ClickReborn;
		}
        if (null != quitBtn)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
        }
		mutualExclusion = false;
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
		if (null != GameCenter.cameraMng)
		{
			GameCenter.cameraMng.MainCameraSetGray(true);
		}
	}
	
	protected void OnDisable()
	{
		// Undoes the grey effect set in OnOpen; this runs whenever the component is disabled, not
		// only when the window is released.
		if (null != GameCenter.cameraMng)
		{
			GameCenter.cameraMng.MainCameraSetGray(false);
		}
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if (_bind)
		{
			GameCenter.rebornMng.OnRebornEvent += CloseRebornWnd;
		}
		else
		{
			GameCenter.rebornMng.OnRebornEvent -= CloseRebornWnd;
		}
	}

	protected void ClickReborn(GameObject _go)
    {
        GameCenter.rebornMng.C2S_GuildDungeonAskReborn();
        ForbidContinueClick();
    }

    /// <summary>
    /// 禁止两秒内的点击
    /// </summary>
    private void ForbidContinueClick()
    {
        BoxCollider abox = rebornBtn.GetComponent<BoxCollider>();
        if (null != abox)
        {
            abox.enabled = false;
        }
        // Invoke finds the method by its name string, so renaming delay stops the collider from
        // being turned back on, and the compiler gives no error.
        Invoke("delay", 2.0f);
    }

    private void delay()
    {
        BoxCollider abox = rebornBtn.GetComponent<BoxCollider>();
        if (null != abox)
        {
            abox.enabled = true;
        }
    }

	protected void ClickQuit(GameObject _go)
	{
		// The first callback runs on confirm: it asks the server to leave the dungeon and releases
		// this window. The second callback, on cancel, does nothing.
		GameCenter.messageMng.AddClientMsg(44, (a) =>
           {
               GameCenter.dungeonMng.C2S_RequestQuitDG();
               GameCenter.uIMng.ReleaseGUI(GUIType.GUILDDUNGEONDEAFWND);
           }, (a) =>
           {
           });
	}

	protected void CloseRebornWnd(int _rebornType)
	{
		// Only reborn type 2 closes the window; any other type leaves it open.
		if(_rebornType == 2)
		{
			GameCenter.uIMng.ReleaseGUI(GUIType.GUILDDUNGEONDEAFWND);
		}
	}
}
