/*
 * Shows idle experience with its VIP bonus, the elapsed hours and minutes, and the coin and
 * diamond prices for the three ways to claim it, all read from eioMng. The buttons only send
 * requests. The labels are redrawn on open and whenever InitEioUI fires, and the window releases
 * itself when TypeOfGetExp fires.
 */
using UnityEngine;

// 放置挂机
public class EioWnd : GUIBase
{
	//一键获取
	public GameObject getForFreeBtn;
	//银币获取
	public GameObject getByCoinBtn;
	//钻石获取
	public GameObject getByDionBtn;

	public UILabel needCoins;
	public UILabel needDions;

	public UILabel extraExp;
	public UILabel extraExpByCoin;
	public UILabel extraExpByDiamond;
	public UILabel expLabelOne;
	public UILabel expLabelTwo;
	public UILabel timeLabelOne;
	public UILabel timeLabelTwo;
	public UILabel timeLabelThree;

	public GameObject plusOne;
	public GameObject plusTwo;

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			GameCenter.eioMng.InitEioUI += ShowEioUIInfo;
			GameCenter.eioMng.TypeOfGetExp += AfterGetExp;

		}
		else
		{
			GameCenter.eioMng.InitEioUI -= ShowEioUIInfo;
			GameCenter.eioMng.TypeOfGetExp -= AfterGetExp;
		}
	}

	void ShowEioUIInfo()
	{
		if (expLabelOne != null)
		{
			expLabelOne.text = GameCenter.eioMng.CurExp.ToString();
		}
		if (expLabelTwo != null)
		{
			expLabelTwo.text = GameCenter.eioMng.VipPlus.ToString();
		}
		if (timeLabelOne != null)
		{
			timeLabelOne.text = GameCenter.eioMng.TimeHour.ToString();
		}
		if (timeLabelTwo != null)
		{
			timeLabelTwo.text = GameCenter.eioMng.TimeMinute.ToString();
		}
		// With zero minutes, the minute label and timeLabelThree are hidden, leaving only the
		// hours shown; with minutes they show again.
		if (timeLabelTwo != null)
		{
			timeLabelTwo.gameObject.SetActive(GameCenter.eioMng.TimeMinute > 0);
		}
		if (timeLabelThree != null)
		{
			timeLabelThree.gameObject.SetActive(GameCenter.eioMng.TimeMinute > 0);
		}
		//----------需要的银币和元宝
		ParaConfigRef curDateOne = ConfigMng.Instance.GetParaRef(814);
		if (curDateOne != null)
		{
			needCoins.text = ((int)curDateOne.val * GameCenter.eioMng.TimeHour).ToString();
		}
		ParaConfigRef curDateTwo = ConfigMng.Instance.GetParaRef(815);
		if (curDateTwo != null)
		{
			needDions.text = ((int)curDateTwo.val * GameCenter.eioMng.TimeHour).ToString();
		}
		//---------额外的经验获取
		if (extraExp != null)
		{
			extraExp.text = GameCenter.eioMng.CurExp.ToString();
		}

		if (extraExpByCoin != null)
		{
			// Coin and diamond claims show 1.5x and 2x the base exp, truncated to an int: 333
			// gives 499 and 666.
			extraExpByCoin.text = ((int)(GameCenter.eioMng.CurExp * 1.5f)).ToString();
		}

		if (extraExpByDiamond != null)
		{
			extraExpByDiamond.text = ((int)(GameCenter.eioMng.CurExp * 2f)).ToString();
		}
	}

	void  AfterGetExp()
	{
		GameCenter.uIMng.ReleaseGUI(GUIType.EIO);
	}

	void Awake()
	{
		mutualExclusion = true;
		//1.
		layer = GUIZLayer.TOPWINDOW;

		if (getForFreeBtn != null)
		{
			UIEventListener.Get(getForFreeBtn).onClick = FreeGet;
		}
		if (getByCoinBtn != null)
		{
			UIEventListener.Get(getByCoinBtn).onClick = CoinGet;
		}
		if (getByDionBtn != null)
		{
			UIEventListener.Get(getByDionBtn).onClick = DionGet;
		}
		// Filling the labels in Awake as well means they hold data before the first open.
		ShowEioUIInfo();
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		ShowEioUIInfo();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}
	void FreeGet(GameObject go)
	{
		GameCenter.eioMng.C2S_FreeGet();
	}

	void CoinGet(GameObject go)
	{
		GameCenter.eioMng.C2S_CoinGet();
	}

	void DionGet(GameObject go)
	{
		GameCenter.eioMng.C2S_DionGet();
	}
}
