/*
 * Shows the gold chest draw window: it loads draw config 4 once, shows its one-draw and ten-draw
 * prices, fills two grids with preview items, and turns each button press into a server draw
 * request. Before each request it checks free bag slots and gold. If slots are short it asks to
 * expand the bag; if gold is short it shows a client message instead.
 */
using UnityEngine;

public class GoldBoxSubWnd : GUIBase 
{
	public GameObject requestOneBtn;
	public GameObject requestTenBtn;
	
	public UILabel requestOneCoin;
	public UILabel requestTenCoin;
	
	/// <summary>
	/// Config entry 4, cached in Awake; price labels, preview grids and both request handlers read
	/// from it.
	/// </summary>
	private DrawRef goldBoxinfo;
	
	public UIGrid itemGrid;
	public UIGrid seniorItemGrid;

	void Awake()
    {		
		layer = GUIZLayer.TOPWINDOW;
		
		mutualExclusion = true;
		
		if (requestOneBtn != null)
		{
			UIEventListener.Get(requestOneBtn).onClick = RequestOneReward;
		}
		
		if (requestTenBtn != null)
		{
			UIEventListener.Get(requestTenBtn).onClick = RequestTenReward;
		}
		
		// Awake reads goldBoxinfo at once with no null check, so config 4 must exist before this
		// window is built.
		goldBoxinfo = ConfigMng.Instance.GetDrawRef(4);
		
		requestOneCoin.text = goldBoxinfo.openPrice.ToString();
		 
		requestTenCoin.text = goldBoxinfo.tenPrice.ToString(); 
		
		RefreshReward();
	}
	
	void OnEnable()
    {
    }
	
	void OnDisable()
    {
    }
	
    /// <summary>
    /// Sets the price labels again on each open; the preview grids are not rebuilt here.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
		
		requestOneCoin.text = goldBoxinfo.openPrice.ToString();
		 
		requestTenCoin.text = goldBoxinfo.tenPrice.ToString(); 
    }
	
	protected override void OnClose()
    {
		base.OnClose();
    }
	
	override protected void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}

	/// <summary>
	/// Adds new item views to the grids without clearing them, so each call appends a further set;
	/// only Awake calls it.
	/// </summary>
	private void RefreshReward()
	{
		for (int i=0; i<goldBoxinfo.desList.Count; i++) 
		{
			EquipmentInfo _equipinfo = new EquipmentInfo((int)goldBoxinfo.desList[i], EquipmentBelongTo.PREVIEW);
			ItemUI useItem = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
			useItem.FillInfo(_equipinfo);
		}
		
		for (int i=0; i<goldBoxinfo.expensiveList.Count; i++) 
		{
			EquipmentInfo _equipinfo = new EquipmentInfo((int)goldBoxinfo.expensiveList[i], EquipmentBelongTo.PREVIEW);
			ItemUI useItem = ItemUI.CreatNew(seniorItemGrid.transform, Vector3.zero, Vector3.one, true);
			useItem.FillInfo(_equipinfo);
		}
	}
	
	private void RequestOneReward(GameObject obj)
	{
		// Needs 2 free slots for a single draw. For example, BagSumNum 50 with BagItemNum 49
		// leaves 1, so no draw is sent and a bag expansion is requested.
		if ((GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum) >= 2)
		{
			if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= goldBoxinfo.openPrice)
			{
			    GameCenter.randomChestMng.C2S_AskSelectChest(4, 1);
			}
			else
			{
				// Message 12 receives the name of the equipment ref for openType as its argument.
				GameCenter.messageMng.AddClientMsg(12, new string[]{ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name});
				return;
			}
		}
		else
		{
			GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();		
		}
	}
	
	private void RequestTenReward(GameObject obj)
	{
		// A ten draw needs at least 11 free slots, one more than the draw count, matching the
		// single draw's 2.
		if ((GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum) >= 11)
		{
			if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= goldBoxinfo.tenPrice)
			{
				GameCenter.randomChestMng.C2S_AskSelectChest(4, 10);
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(12, new string[]{ConfigMng.Instance.GetEquipmentRef(goldBoxinfo.openType).name});
				return;
			}
		}
		else
		{
			GameCenter.inventoryMng.C2S_ExpandBagForRandomChest();		
		}
	}
}
