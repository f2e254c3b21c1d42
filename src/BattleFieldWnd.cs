/*
 * Battlefield selection window: Awake asks the battle manager for use counts and wires the
 * buttons, and HandEvent binds Refresh to the use-count, match-success and match-cancel events.
 * Refresh rebuilds a sorted battle list, creates or reuses one BattleItemUI per BattleID, then
 * sends an OnClick message to one item, passing RefreshBattleItem as each item's callback.
 * RefreshBattleItem stores the chosen BattleFieldInfo in refData, shows its map and marker, picks
 * the visible match buttons and fills the reward icons. The match and cancel handlers read
 * refData, so they rely on a battle having been selected first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BattleFieldWnd : GUIBase
{
	public BattleRecordSubWnd recordWnd;
	public UIExGrid grid;
	public UIGrid itemGrid;
	public UIButton recordBtn;
	public UIButton singleMatchBtn;
	public UIButton teamMatchBtn;
	public UIButton cancelBtn;
	public GameObject noOpenObj;
	public GameObject mapOne;
	public GameObject mapTwo;
	public GameObject mapThree;
	public GameObject mapFour;
	public GameObject mapFive;
	public GameObject closeBg;
	public GameObject jieshaoPanel;
	public GameObject jieshaoBtn;
	public GameObject jieshaoClose;

	//地图标记
	public GameObject resourceObj;
	public GameObject flagObj;
	public GameObject meleeObj;
	public GameObject fightPointOneObj;
	public GameObject fightPointTwoObj;
	public GameObject dartProtectObj;
	public GameObject mobaObj;
	public GameObject dyhblObj;
	public GameObject hyzwdfnObj;
	public GameObject syswzObj;
	public GameObject rmrgObj;
	public GameObject DemonObj;

	protected int profID;
	/// <summary>
	/// Selected battle, assigned only in RefreshBattleItem; the match handlers and later Refresh
	/// calls read it.
	/// </summary>
	protected BattleFieldInfo refData;
	/// <summary>
	/// Remaining free entries, Times minus BattleUseTimes; SingleMacth only proceeds when this is
	/// above zero.
	/// </summary>
	protected int freeIntoNum;

	/// <summary>
	/// Item per BattleID, kept across refreshes so items are reused instead of recreated.
	/// </summary>
	private Dictionary<int, BattleItemUI> allItems = new Dictionary<int, BattleItemUI>();
	/// <summary>
	/// Reward icons keyed by reward index; keys are added in order from 0, which HideItems relies
	/// on.
	/// </summary>
	private Dictionary<int, ItemUI> dropItems = new Dictionary<int, ItemUI>();
	private List<EquipmentInfo> equipmentList = new List<EquipmentInfo>();
	/// <summary>
	/// True until the first Refresh, which picks the initial selection differently from later
	/// refreshes.
	/// </summary>
	protected bool firstRun = true;
	protected List<BattleFieldInfo> battleList = new List<BattleFieldInfo>();

	private void Awake()
	{
		layer = GUIZLayer.TOPWINDOW;
		mutualExclusion = true;

		// Refresh reads BattleTimesDic and is bound to OnBattleTimesDicUpdate in HandEvent.
		GameCenter.battleFieldMng.C2S_RequestBattleUseNum();

		if (recordBtn != null)
		{
			UIEventListener.Get(recordBtn.gameObject).onClick = OnClickRecord;
		}

		if (singleMatchBtn != null)
		{
			UIEventListener.Get(singleMatchBtn.gameObject).onClick = SingleMacth;
		}
		else
		{
			Debug.LogError("个人匹配按钮引用丢失");
		}

		if (teamMatchBtn != null)
		{
			UIEventListener.Get(teamMatchBtn.gameObject).onClick = TeamMatch;
		}
		else
		{
			Debug.LogError("组队匹配按钮引用丢失");
		}

		if (cancelBtn != null)
		{
			UIEventListener.Get(cancelBtn.gameObject).onClick = CancelMacth;
		}
		else
		{
			Debug.LogError("取消匹配按钮引用丢失");
		}

		if (mapOne == null)
		{
			Debug.LogError("战场图解mapOne引用丢失");
		}
		if (mapTwo == null)
		{
			Debug.LogError("战场图解mapTwo引用丢失");
		}
		if (resourceObj == null)
		{
			Debug.LogError("战场图解resourceObj引用丢失");
		}
		if (flagObj == null)
		{
			Debug.LogError("战场图解flagObj引用丢失");
		}
		if (meleeObj == null)
		{
			Debug.LogError("战场图解meleeObj引用丢失");
		}
		if (fightPointOneObj == null)
		{
			Debug.LogError("战场图解fightPointOneObj引用丢失");
		}
		if (mobaObj == null)
		{
			Debug.LogError("战场图解mobaObj引用丢失");
		}

		if (closeBg != null)
		{
			// Clicking the background switches the UI manager to no window instead of closing this
			// one directly.
			UIEventListener.Get(closeBg).onClick = (go) =>
			{
				GameCenter.uIMng.SwitchToUI(GUIType.NONE);
			};
		}

		if (jieshaoBtn != null)
		{
			// The info panel is shown by jieshaoBtn and hidden by jieshaoClose.
			UIEventListener.Get(jieshaoBtn).onClick = (go) =>
			{
				jieshaoPanel.active = true;
			};
		}
		if (jieshaoClose != null)
		{
			UIEventListener.Get(jieshaoClose).onClick = (go) =>
			{
				jieshaoPanel.active = false;
			};
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		profID = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
	}

	protected override void OnClose()
	{
		base.OnClose();
		// The record sub-window is closed together with this window.
		if (recordWnd != null)
		{
			recordWnd.CloseUI();
		}
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		// The same three events are added and removed as a pair, so Refresh stops being called
		// once the window unbinds.
		if (_bind)
		{
			GameCenter.battleFieldMng.OnBattleTimesDicUpdate += Refresh;
			GameCenter.dungeonMng.OnSuccMatchBattleUpdate += Refresh;
			GameCenter.dungeonMng.OnCancleBattleMatchUpdate += Refresh;
		}
		else
		{
			GameCenter.battleFieldMng.OnBattleTimesDicUpdate -= Refresh;
			GameCenter.dungeonMng.OnSuccMatchBattleUpdate -= Refresh;
			GameCenter.dungeonMng.OnCancleBattleMatchUpdate -= Refresh;
		}
	}

	private void OnClickRecord(GameObject _obj)
	{
		SwitchToSubWnd(SubGUIType.BATTLERECORD);
	}

	//匹配
	private void SingleMacth(GameObject _obj)
	{
		// Checks run in order: level, free entries, not in a team, pending dungeon match, pending
		// top-PK match, guild dungeon team; each failure shows a numbered client message.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.Level)
		{
			if (freeIntoNum > 0)
			{
				if (GameCenter.teamMng.isInTeam)
				{
					GameCenter.messageMng.AddClientMsg(38);
				}
				else
				{
					// A true result leaves the match request to the callback; only a false result
					// lets the next check run here.
					bool abandon = GameCenter.dungeonMng.IsAbandonDungeonMatch(() =>
					{
						GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
					});
					
					if (!abandon)
					{
						bool abandon2 = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
						{
							GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
						});
						
						if (!abandon2)
						{
							// A true result blocks matching and shows message 417 instead.
							bool notGuild = GameCenter.guildMng.IsGuildDungeonTeam();
							if (!notGuild)
							{
								GameCenter.battleFieldMng.C2S_RequestMatchBattle((ulong)refData.ID);
							}
							else
							{
								GameCenter.messageMng.AddClientMsg(417);
							}
						}
					}
				}
			}
			else
			{
				GameCenter.messageMng.AddClientMsg(275);
			}
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(13);
		}
	}

	//组队匹配
	protected void TeamMatch(GameObject _go)
	{
		// Only a team leader can start a team match; this request sends BattleID, while single
		// match and cancel send ID.
		if (!GameCenter.teamMng.isInTeam)
		{
			GameCenter.messageMng.AddClientMsg(356);
			return;
		}
		if (!GameCenter.teamMng.isLeader)
		{
			GameCenter.messageMng.AddClientMsg(396);
			return;
		}
		GameCenter.battleFieldMng.C2S_TeamateLeaderEnter((ulong)refData.BattleID);
	}

	private void CancelMacth(GameObject _obj)
	{
		GameCenter.battleFieldMng.C2S_CancleBattleMatch((ulong)refData.ID);
	}
	
	private void Refresh()
	{
		// The list is rebuilt from the dictionary on every refresh.
		battleList.Clear();
		FDictionary battleTimesDic = GameCenter.battleFieldMng.BattleTimesDic;
		if (battleTimesDic == null)
		{
			Debug.LogError("获取战场数据出错");
			return;
		}
		foreach (BattleFieldInfo battle in battleTimesDic.Values)
		{
			battleList.Add(battle);
		}

		// Sorting before the item loop lets grid.Reposition lay items out in BattleComparer order.
		battleList.Sort(BattleComparer.Instance);

		if (grid != null)
		{
			for (int i = 0; i < battleList.Count; i++)
			{
				int id = battleList[i].BattleID;
				// Existing items get new data and are reactivated; new BattleIDs get a fresh item
				// under the grid.
				if (!allItems.ContainsKey(id))
				{
					BattleItemUI battleItemUI = BattleItemUI.CreateNew(battleList[i], grid.transform, RefreshBattleItem);
					allItems.Add(id, battleItemUI);
				}
				else
				{
					allItems[id].SetData(battleList[i], RefreshBattleItem);
					allItems[id].gameObject.SetActive(true);
				}
			}

			// The first refresh selects the battle currently being matched, or the item with key 1
			// if there is none; later refreshes reselect refData.ID.
			if (firstRun)
			{
				firstRun = false;
				if (GameCenter.dungeonMng.MatchBattleID != 0)
				{
					// SendMessage with DontRequireReceiver raises no error when the item has no
					// OnClick method.
					allItems[GameCenter.dungeonMng.MatchBattleID].SendMessage("OnClick", allItems[GameCenter.dungeonMng.MatchBattleID].battleObj, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					if (allItems.ContainsKey(1))
						allItems[1].SendMessage("OnClick", allItems[1].battleObj, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				allItems[refData.ID].SendMessage("OnClick", allItems[refData.ID].battleObj, SendMessageOptions.DontRequireReceiver);
			}
			grid.Reposition();
		}
		else
		{
			Debug.LogError("战场选择界面左侧grid组件引用丢失");
		}
	}

	public void RefreshBattleItem(GameObject go)
	{
		// The battle data is carried as the parameter of the clicked object's event listener.
		refData = UIEventListener.Get(go).parameter as BattleFieldInfo;
		if (refData != null)
		{
			if (refData != null)
			{
				// For example, Times 5 and BattleUseTimes 2 give 3 free entries.
				freeIntoNum = refData.Times - refData.BattleUseTimes;
			}
			else
			{
				Debug.LogError("战场表中找不到id为：" + refData.ID + " 的配置。");
			}
			
			// All map images are hidden first, so at most one shows; a Text value with no case
			// leaves none.
			HideMaps();
			switch (refData.Text)
			{
				case BattleMap.MapOne:
					if (mapOne != null)
					{
						mapOne.SetActive(true);
					}
					break;
				case BattleMap.MapTwo:
					if (mapTwo != null)
					{
						mapTwo.SetActive(true);
					}
					break;
				case BattleMap.MapThree:
					if (mapThree != null)
					{
						mapThree.SetActive(true);
					}
					break;
				case BattleMap.MapFour:
					if (mapFour != null)
					{
						mapFour.SetActive(true);
					}
					break;
				case BattleMap.MapFive:
					if (mapFive != null)
					{
						mapFive.SetActive(true);
					}
					break;
				default:
					break;
			}

			// Markers follow the same hide-then-show rule, keyed by MapPoint.
			HideMapPoint();
			switch (refData.MapPoint)
			{
				case BattleReport.Resource:
					if (resourceObj != null)
					{
						resourceObj.SetActive(true);
					}
					break;
				case BattleReport.Flag:
					if (flagObj != null)
					{
						flagObj.SetActive(true);
					}
					break;
				case BattleReport.Melee:
					if (meleeObj != null)
					{
						meleeObj.SetActive(true);
					}
					break;
				case BattleReport.FightPointOne:
					if (fightPointOneObj != null)
					{
						fightPointOneObj.SetActive(true);
					}
					break;
				case BattleReport.Moba:
					if (mobaObj != null)
					{
						mobaObj.SetActive(true);
					}
					break;
				case BattleReport.Dyhbl:
					if (dyhblObj != null)
					{
						dyhblObj.SetActive(true);
					}
					break;
				case BattleReport.Hyzwdfn:
					if (hyzwdfnObj != null)
					{
						hyzwdfnObj.SetActive(true);
					}
					break;
				case BattleReport.Syswz:
					if (syswzObj != null)
					{
						syswzObj.SetActive(true);
					}
					break;
				case BattleReport.Rmrg:
					if (rmrgObj != null)
					{
						rmrgObj.SetActive(true);
					}
					break;
				case BattleReport.Emgc:
					if (DemonObj != null)
					{
						DemonObj.SetActive(true);
					}
					break;
				default:
					break;
			}

			// Button states: a closed battle shows only the not-open notice; while any match is
			// pending, the team button hides and cancel appears only for a battle in the pending
			// list; otherwise single match shows, plus team match for Cooperation battles.
			if (!refData.BattleState)
			{
				HideBattleBtn();
				if (teamMatchBtn != null)
				{
					teamMatchBtn.gameObject.SetActive(false);
				}
				if (noOpenObj != null)
				{
					noOpenObj.SetActive(true);
				}
			}
			else if (GameCenter.dungeonMng.MatchBattleIDList.Count != 0)
			{
				if (teamMatchBtn != null)
				{
					teamMatchBtn.gameObject.SetActive(false);
				}
				if (GameCenter.dungeonMng.MatchBattleIDList.Contains(refData.ID))
				{
					HideBattleBtn();
					if (cancelBtn != null)
					{
						cancelBtn.gameObject.SetActive(true);
					}
				}
				else
				{
					HideBattleBtn();
				}
			}
			else
			{
				// Visibility follows BattleType, so team match is offered only for Cooperation
				// battles.
				teamMatchBtn.gameObject.SetActive(refData.BattleType == BattleFieldType.Cooperation);
				HideBattleBtn();
				if (singleMatchBtn != null)
				{
					singleMatchBtn.gameObject.SetActive(true);
				}
			}

			// Icons are reused by index: all are hidden, then the first Count are filled and
			// shown, e.g. going from 4 rewards to 2 leaves icons 2 and 3 hidden.
			equipmentList.Clear();
			HideItems();
			for (int i = 0; i < refData.AllrewardList.Count; i++)
			{
				// Each reward is wrapped as a preview-only EquipmentInfo for display.
				EquipmentInfo info = new EquipmentInfo(refData.AllrewardList[i], EquipmentBelongTo.PREVIEW);
				if (!dropItems.ContainsKey(i))
				{
					// New icons are parented to itemGrid and placed at the origin with unit scale.
					ItemUI icon = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one);
					icon.FillInfo(info);
					dropItems.Add(i, icon);
				}
				else
				{
					dropItems[i].FillInfo(info);
					dropItems[i].gameObject.SetActive(true);
				}

				if (itemGrid != null)
				{
					itemGrid.Reposition();
				}
				else
				{
					Debug.LogError("战场选择界面物品显示grid组件引用丢失");
				}
			}
		}
		else
		{
			Debug.LogError("BattleFieldInfo组件获取失败!");
		}
	}

	protected void HideMaps()
	{
		if (mapOne != null)
		{
			mapOne.SetActive(false);
		}
		if (mapTwo != null)
		{
			mapTwo.SetActive(false);
		}
		if (mapThree != null)
		{
			mapThree.SetActive(false);
		}
		if (mapFour != null)
		{
			mapFour.SetActive(false);
		}
		if (mapFive != null)
		{
			mapFive.SetActive(false);
		}
	}

	private void HideItems()
	{
		// Indexing by 0 to Count-1 matches the keys because RefreshBattleItem adds icons in index
		// order.
		for (int i = 0; i < dropItems.Count; i++)
		{
			if (dropItems[i] != null)
			{
				dropItems[i].gameObject.SetActive(false);
			}
		}
	}

	private void HideMapPoint()
	{
		if (resourceObj != null)
		{
			resourceObj.SetActive(false);
		}
		if (flagObj != null)
		{
			flagObj.SetActive(false);
		}
		if (meleeObj != null)
		{
			meleeObj.SetActive(false);
		}
		if (fightPointOneObj != null)
		{
			fightPointOneObj.SetActive(false);
		}
		if (mobaObj != null)
		{
			mobaObj.SetActive(false);
		}
		if (dyhblObj != null)
		{
			dyhblObj.SetActive(false);
		}
		if (hyzwdfnObj != null)
		{
			hyzwdfnObj.SetActive(false);
		}
		if (syswzObj != null)
		{
			syswzObj.SetActive(false);
		}
		if (rmrgObj != null)
		{
			rmrgObj.SetActive(false);
		}
		if (DemonObj != null)
		{
			DemonObj.SetActive(false);
		}
	}

	/// <summary>
	/// The team match button is left out here; each caller sets it separately.
	/// </summary>
	private void HideBattleBtn()
	{
		if (singleMatchBtn != null)
		{
			singleMatchBtn.gameObject.SetActive(false);
		}
		if (cancelBtn != null)
		{
			cancelBtn.gameObject.SetActive(false);
		}
		if (noOpenObj != null)
		{
			noOpenObj.SetActive(false);
		}
	}
}
