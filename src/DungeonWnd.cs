/*
 * Shows the dungeon groups of the chapter chosen in dungeonMng as a list. For the selected group
 * it fills a detail panel with the description, drop previews for the player's class, level and
 * prerequisite requirements, first reward and stamina cost. Each list entry calls back
 * RefreshDungeonItem, which stores the chosen group and dungeon; the enter and sweep buttons then
 * send requests for that dungeon. When stamina is short, a click asks the server for the purchase
 * count, and RefreshPhiceTime opens the buy prompt when that reply's event arrives.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 副本规则:根据关卡确定副本,自动开启下一个因为上一个没有到达对主角的限制等级.
/// 副本开始:当前填写的难度<=玩家主角达到的通关难度,而且主角等级够.一进一退,一个为副本的index
/// </summary>
public class DungeonWnd : GUIBase
{
	//------------扫荡
	public GameObject sweepBtn;
	public UILabel vipOpenSweep;
	public UILabel sweepItemNum;
	//------------普通进入
	public GameObject intoObj;
	public GameObject singleBtn;

	//-----------scrollview
	public UIScrollView scrollview;
	public UIExGrid grid;


	public UIGrid itemGrid;           //任务能够获得的物品
	public UIScrollView itemScrollview;
	public UILabel dungenDes;         //副本描述
	public GameObject desGo;      //自动开启的布局
	public UILabel desLabel;          //副本需要的等级
	public UILabel fontNameLaben;     //副本的名字
	public ItemUI firstReward;           //首次奖励显示模型
	public GameObject firstRewardGo;     //首次奖励物体
	public GameObject haveGet;           //已获得
	public UILabel costLabel;         //体力消耗值

	/// <summary>
	/// Group and dungeon last chosen through RefreshDungeonItem; after the first run, Refresh
	/// redraws the panel from them.
	/// </summary>
	protected DungeonGroupRef curDate;
	protected DungeonRef curDungeonDate;

	/// <summary>
	/// Dungeon id taken from the selected group's normalLev. It is the id sent in enter and sweep
	/// requests, and sweeping needs CurPassId &gt;= curDiff.
	/// </summary>
	protected int curDiff;
	/// <summary>
	/// Remaining free entries, set by RefreshIntoNum; both buttons show message 271 instead of
	/// acting when it is zero or below.
	/// </summary>
	protected int freeIntoNum;                //免费进入次数
	protected int sweepNum;                  //扫荡卷轴数量
	/// <summary>
	/// Set in Refresh to the level of the first VIP row the table yields whose dungeonSweep is
	/// above zero.
	/// </summary>
	protected int vipSweepLev;               //开放扫荡的vip等级
	protected int curVipLev;

	/// <summary>
	/// List entries keyed by dungeon group id, kept across refreshes so an entry is created only
	/// once per group.
	/// </summary>
	Dictionary<int, DungeonSingle> allItems = new Dictionary<int, DungeonSingle>();
	/// <summary>
	/// Drop preview slots keyed by position 0..n-1; they are reused and hidden, never destroyed
	/// here.
	/// </summary>
	Dictionary<int, ItemUI> dungeonItems = new Dictionary<int, ItemUI>();
	List<int> equipmentList = new List<int>();
	/// <summary>
	/// True until the first Refresh, which selects the player's current group instead of redrawing
	/// the stored selection.
	/// </summary>
	protected bool firstRun = true;
	/// <summary>
	/// Set by a button click so that RefreshPhiceTime opens the stamina prompt only for a reply
	/// that follows a click here.
	/// </summary>
	bool isClickAddPhy = false;

	void Awake()
	{
		mutualExclusion = true;
		//1.
		layer = GUIZLayer.NORMALWINDOW;
		//2.
		if (singleBtn != null)
		{
			UIEventListener.Get(singleBtn.gameObject).onClick = OnClickPersonInto;
		}

		if (sweepBtn != null)
		{
			UIEventListener.Get(sweepBtn.gameObject).onClick = OnClickSweep;
		}
	}
	protected override void OnOpen()
	{
		base.OnOpen();
		Refresh();
		curVipLev = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;

		// Cancelling first means that reopening within 0.2 s does not queue a second call.
		CancelInvoke("SetNextOpenWnd");
		Invoke("SetNextOpenWnd", 0.2f);
	}

	protected override void OnClose()
	{
		base.OnClose();
		// Clears the follow-up window that SetNextOpenWnd set while this window was open.
		InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
	}

	void SetNextOpenWnd()
	{
		//原先关闭此界面时，打开的下一个界面
		InventoryUtility.SetNextWndType(GUIType.ChapterDungen, SubGUIType.NONE);
	}
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		if (_bind)
		{
			// Removing before adding means a repeated bind does not subscribe the handlers twice,
			// which would run Refresh twice per update.
			GameCenter.dungeonMng.OnPhiscTimeUpdate -= RefreshPhiceTime;
			GameCenter.dungeonMng.OnDungeonInfoListUpdate -= Refresh;
			GameCenter.dungeonMng.OnDungeonSweepUpdate -= Refresh;

			GameCenter.dungeonMng.OnDungeonInfoListUpdate += Refresh;
			GameCenter.dungeonMng.OnDungeonSweepUpdate += Refresh;

			GameCenter.dungeonMng.OnPhiscTimeUpdate += RefreshPhiceTime;
		}
		else
		{
			GameCenter.dungeonMng.OnDungeonInfoListUpdate -= Refresh;
			GameCenter.dungeonMng.OnDungeonSweepUpdate -= Refresh;
			GameCenter.dungeonMng.OnPhiscTimeUpdate -= RefreshPhiceTime;
		}
	}
	#region 按钮事件

	/// <summary>
	/// Checks run in this order: stamina, free entries, VIP level, whether curDiff is already
	/// cleared, sweep scrolls, then team. The first check that fails shows its message and stops.
	/// </summary>
	private void OnClickSweep(GameObject _obj)
	{
		isClickAddPhy = true;
		//------------------------------体力足够与否判断
		DungeonRef curDate = ConfigMng.Instance.GetDungeonRef(curDiff);
		if (curDate != null)
		{
			// Short on stamina: asks the server for the purchase count. The reply raises
			// OnPhiscTimeUpdate, and RefreshPhiceTime builds the buy prompt.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.PhysicalCount < curDate.cost)
			{
				GameCenter.dungeonMng.C2S_ReqGetPhiceTime();
				return;
			}
		}
		//----------------------------
		if (freeIntoNum > 0)
		{
			if (vipSweepLev <= curVipLev)
			{
				if (GameCenter.dungeonMng.CurPassId >= curDiff)
				{
					if (sweepNum >= 1)
					{
						if (GameCenter.teamMng.isInTeam)
						{
							GameCenter.messageMng.AddClientMsg(38);
						}
						else
						{
							GameCenter.dungeonMng.C2S_RequestDgSweep(curDiff);
						}
					}
					else
					{
						//跳出扫荡券购买界面
						GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(8001, 1, EquipmentBelongTo.PREVIEW),
							delegate()
							{
								// With no scroll held, the sweep request is sent from the
								// quick-buy callback for item 8001, not directly.
								GameCenter.dungeonMng.C2S_RequestDgSweep(curDiff);
							});
					}
				}
				else
				{
					GameCenter.messageMng.AddClientMsg(127);
				}
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(205, new string[] { vipSweepLev.ToString() });
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(271);
		}
	}

	/// <summary>
	/// Same stamina and free-entry checks as the sweep button, then a chain of activity checks.
	/// dartMng, battleFieldMng and toppkMng each receive the entry request as a delegate, and a
	/// true result ends the chain without sending it here. The request goes out directly only when
	/// all return false and the player is not in a guild dungeon team; otherwise message 417 is
	/// shown.
	/// </summary>
	private void OnClickPersonInto(GameObject obj)
	{
		isClickAddPhy = true;
		//-----体力不足提示
		DungeonRef curDate = ConfigMng.Instance.GetDungeonRef(curDiff);
		if (curDate != null)
		{
			if (GameCenter.mainPlayerMng.MainPlayerInfo.PhysicalCount < curDate.cost)
			{
				GameCenter.dungeonMng.C2S_ReqGetPhiceTime();
				return;
			}
		}
		//------
		if (freeIntoNum > 0)
		{
			if (GameCenter.teamMng.isInTeam)
			{
				GameCenter.messageMng.AddClientMsg(38);
			}
			else
			{
				// 马车护送判断	
				bool canStart = GameCenter.dartMng.JugeActionIsLegal(delegate()
				{
					//开始副本
					GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
				});
				// 战盟战
				if (!canStart)
				{
					canStart = GameCenter.battleFieldMng.IsAbandonBattleMatch(delegate()
					{
						//开启副本
						GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
					});
					// 巅峰王者
					if (!canStart)
					{
						canStart = GameCenter.toppkMng.IsAbandonToppkMatch(delegate()
						{
							//开启副本
							GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
						});
						if (!canStart)
						{
							canStart = GameCenter.guildMng.IsGuildDungeonTeam();
							if (!canStart)
							{
								//开启副本
								GameCenter.dungeonMng.C2S_RequestSingleIntoDG(curDiff);
							}
							else
							{
								GameCenter.messageMng.AddClientMsg(417);
							}
						}
					}
				}
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(271);
		}
	}
	/// <summary>
	/// Builds the stamina purchase prompt from three values: purchases left (canGetTime - buyTime,
	/// with canGetTime from the VIP row's buycost), the price needDimont, and needMaxDimont from
	/// param 935. Example: if param 936 is 20, param 937 is 10 and two purchases were made, the
	/// price is 20 + 2 * 10 = 40.
	/// </summary>
	private void RefreshPhiceTime()
	{
		if (!isClickAddPhy) return;
		//体力不足提示
		isClickAddPhy = false;
		int needMaxDimont = 0;
		ParaConfigRef curDate = ConfigMng.Instance.GetParaRef(935);
		if (curDate != null)
		{
			needMaxDimont = (int)curDate.val;
		}
		int buyTime = GameCenter.dungeonMng.CurPhiscTime;

		int needDimont = 0;
		ParaConfigRef time = ConfigMng.Instance.GetParaRef(936);
		if (time != null)
		{
			needDimont = (int)time.val + buyTime * (int)ConfigMng.Instance.GetParaRef(937).val;
		}

		int canGetTime = 0;
		VIPexpRef vipInfo = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel);
		if (vipInfo != null)
		{
			canGetTime = vipInfo.buycost;
		}

		GameCenter.messageMng.AddClientMsg(473, new string[] { (canGetTime - buyTime).ToString(), needDimont.ToString(), needMaxDimont.ToString() }, delegate(object[] args)
		{
			//立即购买
			//判断体力是否已经达到上限
			if (canGetTime <= 0 || (canGetTime - buyTime) <= 0)
			{
				GameCenter.messageMng.AddClientMsg(475);
			}
			else
			{
				//钻石是否足够
				if ((GameCenter.curMainPlayer.actorInfo.BindDiamondCount + GameCenter.curMainPlayer.actorInfo.DiamondCount) < needDimont)
				{
					GameCenter.messageMng.AddClientMsg(137, delegate(object[] p)
						{
							GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
						});
				}
				else
				{
					GameCenter.dungeonMng.C2S_ReqBuyPhiceTime();
				}
			}


		});
	}

	/// <summary>
	/// Runs on open and on every dungeon info or sweep update. Builds or reuses one entry per group
	/// of the chosen chapter and picks the current group. Then it recounts sweep scrolls and finds
	/// the VIP level that opens sweeping.
	/// </summary>
	public void Refresh()
	{
		if (scrollview != null)
		{
			scrollview.ResetPosition();
		}
		//首次刷新和销毁的时候生成item
		if (GameCenter.dungeonMng.curChooseChapter != null)
		{
			int len = GameCenter.dungeonMng.curChooseChapter.idList.Count;
			for (int i = 0; i < len; i++)
			{
				int id = GameCenter.dungeonMng.curChooseChapter.idList[i];
				DungeonGroupRef data = ConfigMng.Instance.GetDungeonGroupRef(id);
				if (data != null)
				{
					//从任务跳转副本界面不用判断以下内容
					if (!GameCenter.dungeonMng.isGoDungenFormTask)
					{
						//选择的章节第五个没有开启.则难度为0,关卡为第四个的最大值
						if ((i == (len - 1)) && (GameCenter.dungeonMng.CurPassId >= data.normalLev))
						{
							GameCenter.dungeonMng.CurDungeonGroupID = GameCenter.dungeonMng.curChooseChapter.idList[len - 1];
						}
						else
						{
							if (GameCenter.dungeonMng.CurPassId >= data.light)
							{
								GameCenter.dungeonMng.CurDungeonGroupID = data.id;
							}
						}
					}
					// A new entry is created only for an unseen group id; a known entry gets the
					// new data and is reactivated.
					if (!allItems.ContainsKey(data.id))
					{
						DungeonSingle item = DungeonSingle.CreateNew(data, grid.transform, RefreshDungeonItem);
						allItems.Add(data.id, item);
					}
					else
					{
						allItems[data.id].SetData(data, RefreshDungeonItem);
						allItems[data.id].gameObject.SetActive(true);
					}
				}
			}
		}
		if (grid != null)
		{
			// Repositions once, after all entries are active, so the grid lays them out together.
			grid.Reposition();
		}
		//-------自动点开当前主角副本
		if (firstRun)
		{
			firstRun = false;
			if (allItems.ContainsKey(GameCenter.dungeonMng.CurDungeonGroupID))
			{
				// First run only: sends the OnClick message, with the entry's dungeonObj, to the
				// current group's entry rather than filling the panel directly.
				allItems[GameCenter.dungeonMng.CurDungeonGroupID].SendMessage("OnClick", allItems[GameCenter.dungeonMng.CurDungeonGroupID].dungeonObj, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			// Later refreshes keep the player's selection and redraw it with the updated progress
			// and free-entry count.
			if (curDungeonDate != null)
			{
				RefreshInfo(curDungeonDate);
				RefreshBottomBtn(curDungeonDate);
			}
			RefreshIntoNum(curDate);
		}
		//-------扫荡卷轴数量
		EquipmentRef tempRef = ConfigMng.Instance.GetEquipmentRef(8001);
		if (tempRef != null)
		{
			// An item with a serverResId is counted as a player resource; otherwise it is counted
			// from the inventory.
			if (tempRef.serverResId != 0)
			{
				sweepNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)(tempRef.serverResId));
			}
			else
			{
				sweepNum = GameCenter.inventoryMng.GetNumberByType(8001);
			}
			if (sweepItemNum != null)
			{
				// Shows the scrolls held against the one a sweep needs, for example 3/1.
				sweepItemNum.text = "[b]" + sweepNum.ToString() + "/1";
			}
		}
		else
		{
			Debug.LogError("物品表中找不到8001扫荡卷轴的配置");
		}
		//---------vip的显示界面
		FDictionary vipRefTable = ConfigMng.Instance.GetVipRefTable();
		// If no VIP row has dungeonSweep above zero, vipSweepLev keeps its earlier value.
		foreach (VIPexpRef vipRef in vipRefTable.Values)
		{
			if (vipRef.dungeonSweep > 0)
			{
				vipSweepLev = vipRef.level;
				break;
			}
		}

		if (vipOpenSweep != null)
		{
			// The VIP tag is hidden once the player's VIP level reaches the sweep level.
			if (vipSweepLev <= curVipLev)
			{
				vipOpenSweep.gameObject.SetActive(false);
			}
			else
			{
				vipOpenSweep.gameObject.SetActive(true);
				vipOpenSweep.text = "[b]VIP" + vipSweepLev.ToString();
			}
		}
	}

	/// <summary>
	/// freeIntoNum = the group's freeTimes + the VIP row's exDungeonTimes - the entries used
	/// (DGFreeNum); for example 3 + 2 - 4 leaves 1. Without server info for the group nothing is
	/// subtracted. Without a VIP row the old value stays.
	/// </summary>
	private void RefreshIntoNum(DungeonGroupRef refData)
	{
		if (refData != null)
		{
			//更新进入次数      
			//剩余免费次数从服务器取无免费次数据
			VIPexpRef vipRef = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel);
			if (vipRef != null)
			{
				DungeonInfo info = GameCenter.dungeonMng.GetDungeonInfoById(refData.id);
				if (info != null)
				{
					//银币副本不带扫荡
					freeIntoNum = refData.freeTimes + vipRef.exDungeonTimes - info.DGFreeNum;

				}
				else
				{
					freeIntoNum = refData.freeTimes + vipRef.exDungeonTimes;
				}
			}
			else
			{
				Debug.LogError("vip表中找不到id为：" + GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel + " 的配置，请找策划人员王五。");
			}
		}
	}

	public void RefreshDungeonItem(GameObject go)
	{
		// The group comes from the parameter stored on the clicked entry's listener.
		DungeonGroupRef refData = UIEventListener.Get(go).parameter as DungeonGroupRef;
		curDate = refData;
		//进入次数
		RefreshIntoNum(refData);
		//难度
		DungeonRef dungeonRef = ConfigMng.Instance.GetDungeonRef(refData.normalLev);
		// The dungeon shown and entered is always the group's normalLev.
		curDiff = curDate.normalLev;
		curDungeonDate = dungeonRef;
		if (dungeonRef != null)
		{
			//副本详情
			RefreshInfo(dungeonRef);
			//底部的两个按钮
			RefreshBottomBtn(dungeonRef);
		}
		else
		{
			Debug.LogError("副本表中找不到id为：" + curDiff + " 的配置");
		}

	}
	#endregion


	private void RefreshBottomBtn(DungeonRef _ref)
	{
		if (_ref != null)
		{
			// The enter layout shows only when both the level and the prerequisite dungeon (front)
			// are met; otherwise desGo shows the requirements.
			if ((GameCenter.mainPlayerMng.MainPlayerInfo.Level >= _ref.dungeonLvl) && (GameCenter.dungeonMng.CurPassId >= _ref.front))
			{
				//按钮的显示
				if (intoObj != null)
				{
					intoObj.SetActive(true);
				}
				//条件的显示
				if (desGo != null)
				{
					desGo.SetActive(false);
				}
			}
			else
			{
				if (intoObj != null)
				{
					intoObj.SetActive(false);
				}
				if (desGo != null)
				{
					desGo.SetActive(true);
				}
			}
			//等级要求
			if (desLabel != null)
			{
				if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= _ref.dungeonLvl)
				{
					// NGUI color tags: green when the requirement is met, red when it is not; [-]
					// ends the color.
					desLabel.text = "[6EF574FF]" + _ref.dungeonLvl + "[-]";
				}
				else
				{
					desLabel.text = "[FF5656FF]" + _ref.dungeonLvl + "[-]";
				}
			}

			//前置副本的名称
			if (fontNameLaben != null)
			{
				// A front of 0 means no prerequisite, and the label keeps its previous text.
				if (_ref.front != 0)
				{
					DungeonRef data = ConfigMng.Instance.GetDungeonRef(_ref.front);
					if (data != null)
					{
						if (GameCenter.dungeonMng.CurPassId >= _ref.front)
						{
							fontNameLaben.text = "[6EF574FF]" + data.dungenName + "[-]";
						}
						else
						{
							fontNameLaben.text = "[FF5656FF]" + data.dungenName + "[-]";
						}
					}
				}

			}
			//首次奖励
			if (firstReward != null)
			{
				EquipmentInfo item = new EquipmentInfo(_ref.first, _ref.firstnum, EquipmentBelongTo.PREVIEW);
				if (item != null)
				{
					firstReward.FillInfo(item);
				}
			}
			if (firstRewardGo != null)
			{
				// A first reward id of 0 hides the reward block.
				if (_ref.first == 0)
				{
					firstRewardGo.SetActive(false);
				}
				else
				{
					firstRewardGo.SetActive(true);
				}
			}
			//是否获取
			if (GameCenter.dungeonMng.CurPassId >= _ref.id)
			{
				if (haveGet != null)
				{
					haveGet.SetActive(true);
				}
			}
			else
			{
				if (haveGet != null)
				{
					haveGet.SetActive(false);
				}
			}
			//体力值
			if (costLabel != null)
			{
				costLabel.text = _ref.cost.ToString();
			}
		}
	}
	/// <summary>
	/// Hides every preview slot, then keeps only the drops whose req_prof is the player's class or
	/// 0. It refills the slots by position and creates a new one only past the existing count.
	/// </summary>
	private void RefreshInfo(DungeonRef _ref)
	{
		equipmentList.Clear();
		HideItems();
		//副本描述
		if (dungenDes != null)
		{
			dungenDes.text = "[b]" + _ref.dungeonDes;
		} 
		//物品的奖励
		if (itemScrollview != null)
		{
			itemScrollview.ResetPosition();
		}
		for (int i = 0; i < _ref.dropListShow.Count; i++)
		{
			//职业判断
			int prof = -1;
			EquipmentRef data = ConfigMng.Instance.GetEquipmentRef(_ref.dropListShow[i]);
			if (data != null)
			{
				prof = data.req_prof;
				if (prof == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || prof == 0)
				{
					equipmentList.Add(_ref.dropListShow[i]);
				}
			}
			else
			{
				Debug.LogError("物品表中找不到id为：" + _ref.dropListShow[i] + " 的配置");
			}
		}
		for (int i = 0; i < equipmentList.Count; i++)
		{
			EquipmentInfo item = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
			if (!dungeonItems.ContainsKey(i))
			{
				ItemUI task = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
				task.FillInfo(item);
				dungeonItems.Add(i, task);
			}
			else
			{
				dungeonItems[i].FillInfo(item);
				dungeonItems[i].gameObject.SetActive(true);
			}
			if (itemGrid != null)
			{
				itemGrid.Reposition();
			}
		}
	}
	/// <summary>
	/// Keys run from 0 to Count-1, because RefreshInfo adds them in that order.
	/// </summary>
	void HideItems()
	{
		for (int i = 0; i < dungeonItems.Count; i++)
		{
			if (dungeonItems[i] != null)
			{
				dungeonItems[i].gameObject.SetActive(false);
			}
		}
	}
}
