/*
 * Shows a diamond-for-gold purchase window on the top layer, filled from the inventory manager's
 * current buy-gold entry and count. Opening it fills the labels, and HandEvent ties Refresh to the
 * purchase-success event so each success redraws them.
 */
using UnityEngine;

public class DiamondBuyGoldWnd : GUIBase
{
	public UILabel 				times;
	public UILabel 				diamond;
	public UILabel 				gold;
	public GameObject			haveObj;
	public GameObject			noneObj;

	public DiamondBuyGoldWnd() {}
	
	void Awake()
	{
		mutualExclusion = false;
		layer			= GUIZLayer.TOPWINDOW;

	}
	
	void OnEnable()
	{

	}
	
	void OnDisable()
	{
		// Unsubscribing again here is harmless if HandEvent already removed it, since removing an
		// absent handler does nothing.
		GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -=new System.Action(Refresh);

	}
	
	void Refresh()
	{
		BuyGoldRef buyGoldRef		= GameCenter.inventoryMng.CurBuyGoldRef;

		times.text 					= GameCenter.inventoryMng.Times.ToString();
		// A null entry blanks both amounts and shows noneObj instead of haveObj.
		diamond.text 				= buyGoldRef == null ? string.Empty : buyGoldRef.diamondCost.ToString();
		gold.text 					= buyGoldRef == null ? string.Empty : buyGoldRef.goldReward.ToString();

		haveObj.SetActive(buyGoldRef != null );
		noneObj.SetActive(buyGoldRef == null );
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
		Refresh();
	}

	protected override void OnClose ()
	{
		base.OnClose ();
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if(_bind)
		{
			GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent +=new System.Action(Refresh);
		}
		else
		{
			GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -=new System.Action(Refresh);
		}
	}

	public void DiamondBuyGold()
	{
		// The display only updates once the success event fires Refresh.
		GameCenter.inventoryMng.C2S_DiamondBuyGold();
	}
		
	public void CloseDiamondBuyGoldWnd()
	{
		GameCenter.uIMng.ReleaseGUI(GUIType.DIAMONDBUYGOLD);
	}
}
