/*
 * A main-screen combat HUD panel that shows experience, ping, the clock and a set of conditional
 * shortcut buttons. Awake attaches click listeners to whichever buttons are assigned, runs a few
 * initial checks and sends a batch of server requests. HandEvent(true) subscribes handlers to
 * GameCenter manager events and then calls the refresh methods once, so the buttons match current
 * state before any event fires. HandEvent(false) removes the subscriptions. Most handlers read
 * shared manager state and toggle GameObjects on or off, and UITimer countdowns drive the camp
 * call cooldown, the adventure mall and the abyss box prompt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 主界面的战斗相关界面
/// </summary>
public class MainFightWnd : GUIBase
{
	/// <summary>
	/// Filled by RefreshBaseDate with current over max experience, clamped to 0..1.
	/// </summary>
	public UIProgressBar ExpProgess;
	
	// 背包界面事件
	public CanDisButton bagBut;
	
	// 包满TIP
	public GameObject fullBagTip;
	
	// 获取好装备的提示框
	public BetterItemTip itemTip;
	
	// 获取新技能的城市
	public NewSkillTip skillTip;
    public UILabel ExpLable;
    public UIButton guildApplyBtn;
	
	// 新系统开放
	public SysFunctionWnd sysFunWnd;
	public SysProFun sysProFun;
	public GameObject powerSaveBtn;
	public TweenAlpha pingState;
	public UILabel pingValue;
	public ProgressItemUI progressUI;
	public GameObject pingValueObj;
	
	public UILabel timeNow;
	// 送进度条
	public UIButton dart;
	
	public UIButton guildeInvite;
	
	// 摇杆
	public GameObject rockerObject;
	
	// 阵营广播
	public UIButton countryCall;
	public GameObject callObj;
	public UITimer cdTimer;
	
	public GameObject dartStayObj;
	public GameObject dartProtectObj;
	public GameObject redBoxBtn;
	public GameObject passwordRedBoxBtn;
	public GameObject friendHistory;
	
	// 系统找回提示按钮
	public UIButton systemFindBackBtn;
	public GameObject guildTeamCopyBtn;
	
	// 冒险商店
	public GameObject adventureMallBtn;
	public UITimer adventureMallTimes;
    public GameObject AbyssBoxPrompt;
    public UITimer DownTime;
    public GameObject LeaveFor;
	
	/// <summary>
	/// Set during each GetNewEquipments scan once the player carries a buff with type ID 20002. It
	/// is reset to false only at the start of a scan, so it stays true for the rest of that loop.
	/// </summary>
	private  bool isHasbuff = false;
	
	/// <summary>
	/// Listeners are attached only for buttons assigned in the scene, so any of these fields may be
	/// left empty.
	/// </summary>
	private void Awake()
	{		
		if( null != bagBut )
		{
			UIEventListener.Get(bagBut.gameObject).onClick	=	TurnToBagWnd;
		}
		if(countryCall != null)
		{
			UIEventListener.Get(countryCall.gameObject).onClick	= CallEverybody;
		}
		if(systemFindBackBtn != null)
		{
			UIEventListener.Get(systemFindBackBtn.gameObject).onClick = OnClickSystemFindBack;
		}
        if (AbyssBoxPrompt != null)
        {
            UIEventListener.Get(AbyssBoxPrompt.gameObject).onClick = OpenPrompt;
        }
		
		// Syncs the bag-full tip, the find-back button and the experience bar before HandEvent
		// binds any events. CheckNoFindBack ignores its two arguments, so the zeros have no
		// effect.
		CheckFullBag();
		CheckNoFindBack(0,0);
		RefreshBaseDate( ActorBaseTag.Exp, 0, false ) ;
		
		if( null != pingValueObj )
		{
			UIEventListener.Get(pingState.gameObject).onClick = OnClickPing;
		}
		
		if( null != guildApplyBtn )
		{
			UIEventListener.Get(guildApplyBtn.gameObject).onClick	= TurnToGuildApply;
		}
		
		if(guildeInvite != null)
		{
			UIEventListener.Get(guildeInvite.gameObject).onClick = TurnToGuildInvited;
		}
		
		if(redBoxBtn != null)
		{
			UIEventListener.Get(redBoxBtn.gameObject).onClick = OnClickRedBox;
		}
		
		if(passwordRedBoxBtn != null)
		{
			UIEventListener.Get(passwordRedBoxBtn.gameObject).onClick = OnClickPasswordRedBox;
		}
		
		if(guildTeamCopyBtn != null)
		{
			UIEventListener.Get(guildTeamCopyBtn.gameObject).onClick = OnClickTeamCopy;
		}
		
		if(adventureMallBtn != null)
		{
			UIEventListener.Get(adventureMallBtn.gameObject).onClick = OnClickAdventureMall;
		}
		
		if(friendHistory != null)
		{
			UIEventListener.Get(friendHistory.gameObject).onClick = OnClickFriendHietory;
		}
		
		if(powerSaveBtn != null)
		{
			UIEventListener.Get(powerSaveBtn.gameObject).onClick = OnClickPowerSave;
		}
		
		// Server requests whose results come back through manager events. Guild requests are sent
		// only for a player already in a guild, and the open-service timer is requested only when
		// its count is positive.
		GameCenter.changeLineMng.C2S_RequestLineDate();
		
		if(GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
		{
			GameCenter.guildMng.C2S_RequestRedBoxTimes();
			GameCenter.guildMng.C2S_RequestGuildTeamInfo();
		}
		
		GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
		
		
		GameCenter.sevenTargetMng.C2S_RequestTargetMainInfo();
		
		if(GameCenter.openServiceMng.OpenServiceWholeTimes > 0)
		{
			GameCenter.openServiceMng.C2S_ReqOpenServiceWholeTimer();
		}
		GameCenter.randomChestMng.C2S_AskLuckyCicleTimes();
		GameCenter.campMng.C2S_AskCountryWarTime();
	}
	
	/// <summary>
	/// Throttled to every 30th frame. Ping of 200 or less shows green, no blinking and bar value 5.
	/// Ping of 201 to 500 shows yellow, blinks every 0.5 s and sets the bar to 3. Above 500 shows
	/// red, blinks every 0.25 s and sets the bar to 1. Example: ping 350 gives yellow and 3.
	/// </summary>
	private void Update()
	{		
		if( Time.frameCount % 30 == 0 && pingState != null && pingValue != null )
		{
			long ping = GameCenter.instance.NetDelayTime;
			pingValue.text = ping.ToString();
			if( ping <= 200)
			{
				pingState.enabled = false;
				pingValue.color = Color.green;
				progressUI.SetValue( 5);
			}
			else if( ping > 200)
			{
				pingState.enabled = true;
				if(ping > 500)
				{
					pingState.duration = 0.25f;
					pingValue.color = Color.red;
					progressUI.SetValue( 1);
				}
				else
				{
					pingState.duration = 0.5f;
					pingValue.color = Color.yellow;
					progressUI.SetValue( 3);
				}
			}
		}
		// The clock label uses the same 30-frame cadence and copies the preformatted string from
		// the player manager.
		if( Time.frameCount % 30 == 0 && timeNow != null )
		{
			timeNow.text = GameCenter.mainPlayerMng.TimeNow;
		}
	}

	/// <summary>
	/// Removing the handler before adding it keeps a single RefreshBaseDate subscription on the
	/// current MainPlayerInfo, however many times the login event fires.
	/// </summary>
	private void UpdateMainPlayInfo()
	{
		GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= new Action<ActorBaseTag, int, bool>(RefreshBaseDate);
		GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += new Action<ActorBaseTag, int, bool>(RefreshBaseDate);
	}
	
	/// <summary>
	/// Runs on scene state change. When the flag is true it also re-evaluates the camp call button,
	/// whose visibility depends on the scene type.
	/// </summary>
	private void RefreshRocker(bool _sucess)
	{
		if(rockerObject != null)
		{
			rockerObject.SetActive(_sucess);
		}
		if(_sucess)
		{
			RefreshCallTime();
		}
	}
	
	/// <summary>
	/// Each handler added in the bind branch needs a matching removal in the unbind branch, or it
	/// keeps firing after the panel unbinds.
	/// </summary>
	protected override void HandEvent( bool _bind )
    {
		base.HandEvent( _bind );
		if( _bind )
		{
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate	+=	RefreshBaseDate;
			GameCenter.loginMng.UpdateMainPlayInfoEvent += UpdateMainPlayInfo;
			GameCenter.inventoryMng.OnBetterEquip += GetNewEquipments;
			GameCenter.skillMng.OnGetNewSkill +=  GetNewSkill;
			GameCenter.inventoryMng.OnBackpackUpdate += CheckFullBag;
			GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate += CheckNoFindBack;
			// Subscribing on the line above before sending this request lets the response reach
			// CheckNoFindBack.
			GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();

			GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;
			GameCenter.mainPlayerMng.DoOpenFun += NewSysOpenFun;
			GameCenter.guildMng.OnTipChangeEvent += CheckGuildMember;
			GameCenter.taskMng.OnTaskListUpdate += DartBtn;
			GameCenter.taskMng.updateSingleTask += DartBtnUpdateTask;
			GameCenter.curMainPlayer.DartAlongEvent += SetDartBtn;
			GameCenter.sceneMng.SceneStateChange += RefreshRocker;
			GameCenter.campMng.OnRefreshCallTimeEvent += RefreshCallTime;
			GameCenter.guildMng.UpdateInvitedDataEvent += SetGuildeInviteBtn;
			
			GameCenter.guildMng.OnGuildRedBoxTimerUpdate += RefRedBoxBtn;
			GameCenter.commonHeroEquipMng.OnNewPasswordRedEvent += RefPasswordRedBoxBtn;
			GameCenter.commonHeroEquipMng.OnPasswordRedStateUpdate += RefPasswordRedBoxBtn;
			
			GameCenter.guildMng.OnGetDungeonPlayerEvent += RefGuildTeamCopyBtn;
			GameCenter.guildMng.GuildeOperatorEvent += RefGuildTeamCopyBtn;
			
			GameCenter.mallMng.OnAdventureStoreUpdate += RefAdventureMall;
			GameCenter.newMyFriendMng.OnHistoryInfoUpdate += RefFriendHietoryBtn;
            GameCenter.abyssBoxMng.AbyssBoxInformationShow += ExistAbyssBox;
			
			// Initial refresh pass, so every button reflects current manager state without waiting
			// for an event.
			RefreshCallTime();
			CheckFullBag();
			SetSysOpenFun();
			// Passes the pending open-function ID. NewSysOpenFun ignores 0.
			NewSysOpenFun(GameCenter.mainPlayerMng.SysFunOpenID);
			// DartBtnUpdateTask ignores its argument, so null is accepted.
			DartBtnUpdateTask(null);
			CheckGuildMember();
			SetGuildeInviteBtn();
			
			RefRedBoxBtn();
			RefPasswordRedBoxBtn();
			RefGuildTeamCopyBtn();
			
			RefAdventureMall();
            ExistAbyssBox();
		}
		else
		{
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate	-=	RefreshBaseDate;
			GameCenter.inventoryMng.OnBackpackHaveRewardBox -= GetNewEquipment;
			GameCenter.inventoryMng.OnBackpackAddItem -= GetNewEquipment;
			GameCenter.skillMng.OnGetNewSkill -= GetNewSkill;
			GameCenter.inventoryMng.OnBackpackUpdate -= CheckFullBag;
			GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;
			GameCenter.mainPlayerMng.DoOpenFun -= NewSysOpenFun;
			GameCenter.guildMng.OnTipChangeEvent -= CheckGuildMember;
			GameCenter.inventoryMng.OnLvUseTreasure -= GetNewEquipment;
			GameCenter.taskMng.OnTaskListUpdate -= DartBtn;
			GameCenter.taskMng.updateSingleTask -= DartBtnUpdateTask;
			GameCenter.curMainPlayer.DartAlongEvent -= SetDartBtn;
			GameCenter.campMng.OnRefreshCallTimeEvent -= RefreshCallTime;
			GameCenter.sceneMng.SceneStateChange -= RefreshRocker;
			GameCenter.loginMng.UpdateMainPlayInfoEvent -= UpdateMainPlayInfo;
			GameCenter.guildMng.UpdateInvitedDataEvent -= SetGuildeInviteBtn;
			
			GameCenter.guildMng.OnGuildRedBoxTimerUpdate -= RefRedBoxBtn;
			GameCenter.commonHeroEquipMng.OnNewPasswordRedEvent -= RefPasswordRedBoxBtn;
			GameCenter.commonHeroEquipMng.OnPasswordRedStateUpdate -= RefPasswordRedBoxBtn;
			
			GameCenter.guildMng.OnGetDungeonPlayerEvent -= RefGuildTeamCopyBtn;
			GameCenter.guildMng.GuildeOperatorEvent -= RefGuildTeamCopyBtn;
			
			GameCenter.mallMng.OnAdventureStoreUpdate -= RefAdventureMall;
			GameCenter.newMyFriendMng.OnHistoryInfoUpdate -= RefFriendHietoryBtn;

			GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate -= CheckNoFindBack;
            GameCenter.abyssBoxMng.AbyssBoxInformationShow -= ExistAbyssBox;
			GameCenter.inventoryMng.OnBetterEquip -= GetNewEquipments;
		}
	}

	/// <summary>
	/// Shows the call button only in the country war field scene and only for the camp office
	/// leader. With CD 0 the button is enabled at once. Otherwise the timer gets an absolute target
	/// of CD plus seconds since startup, and its timeout re-enables the button. Example: CD 30 at
	/// realtime 1000.4 gives target 1030.
	/// </summary>
	private void RefreshCallTime()
	{
		if(GameCenter.curGameStage.SceneType != SceneType.COUNTRYWARFIELD || GameCenter.mainPlayerMng.MainPlayerInfo.CampLeaderID != CampLeaderTag.CAMP_OFFICE_LEADER)
		{
			countryCall.gameObject.SetActive(false);
			return;
		}

		countryCall.gameObject.SetActive(true);
		int CD = GameCenter.campMng.CallCDtime;
		if(CD == 0)
		{
			countryCall.isEnabled = true;
			callObj.SetActive(true);
			cdTimer.gameObject.SetActive(false);
		}
		else
		{
			countryCall.isEnabled = false;
			callObj.SetActive(false);
			cdTimer.gameObject.SetActive(true);
			cdTimer.StartTimer( CD + (int)Time.realtimeSinceStartup);
			cdTimer.onTimeOut = delegate(GameObject x){	
				countryCall.isEnabled = true;
				callObj.SetActive(true);
				cdTimer.gameObject.SetActive(false);
			};
		}
	}
	/// <summary>
	/// Only the Exp tag is handled, and both value and _fromAbility are ignored. The bar is
	/// recomputed from actorInfo. Example: CurExp 250 and MaxExp 1000 give 0.25 and the label
	/// "25.00%". MaxExp 0 with positive CurExp gives infinity, which Clamp01 turns into 1.
	/// </summary>
	private void RefreshBaseDate( ActorBaseTag tag, int value, bool _fromAbility )
    {
		switch( tag )
        {
		case ActorBaseTag.Exp:
		{
			float progress = Mathf.Clamp01((float)GameCenter.curMainPlayer.actorInfo.CurExp/(float)GameCenter.curMainPlayer.actorInfo.MaxExp);
			if(ExpProgess != null)
			{
				ExpProgess.value = progress;
			}
			if(ExpLable != null)
			{
				ExpLable.text = (progress*100).ToString("0.00")+"%";
			}
			break;
		}
		default:
			break;
		}
	}
	
    /// <summary>
    /// Runs on every backpack update. The bag-full tip follows IsBagFull, and an open better-item
    /// tip is asked to re-check its item, because the item may have just been used.
    /// </summary>
    void CheckFullBag()
    {
		if( fullBagTip != null )
			fullBagTip.gameObject.SetActive( GameCenter.inventoryMng.IsBagFull );
		
		// 检测提示中包括
		if( itemTip != null &&  itemTip.gameObject.activeSelf)
		{
			 itemTip.CheckItemHadUse();
		}
	}
	
	/// <summary>
	/// Both parameters are unused. The button is hidden while the find-back list is empty and shown
	/// otherwise.
	/// </summary>
	private void CheckNoFindBack(int x, int y)
	{
		if(GameCenter.systemFindBackMng.totalInfo.Count == 0 && systemFindBackBtn != null)
		{
			systemFindBackBtn.gameObject.SetActive(false);
		}
		else if(systemFindBackBtn != null)
		{
			systemFindBackBtn.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// After this runs the field is null, so later CheckNoFindBack calls do nothing to the button.
	/// </summary>
	private void CloseFindBack()
	{
		systemFindBackBtn.gameObject.SetActive(false);
		if(!systemFindBackBtn.gameObject.activeSelf)
		{
			Destroy(systemFindBackBtn);
			systemFindBackBtn = null;
		}
	}
	
	/// <summary>
	/// Scans the backpack in dictionary enumeration order and passes the first qualifying item to
	/// GetNewEquipment, then stops. An item qualifies if it can tip, is equipment or a consumable,
	/// matches the player's profession (or needs none) and its level requirement is met.
	/// </summary>
	private void GetNewEquipments()
	{
		isHasbuff = false;
		foreach(int key in GameCenter.inventoryMng.BackPackDictionary.Keys)
		{
			if(GameCenter.inventoryMng.BackPackDictionary[key].IsCanTip == false)
			{
				continue;
			}
			// 先判断是否是装备
			if(GameCenter.inventoryMng.BackPackDictionary[key].Slot > InventoryConst.INVALID_SLOT 
				|| GameCenter.inventoryMng.BackPackDictionary[key].Family==EquipmentFamily.CONSUMABLES) /// 如果物品信息存在 且是装备
			{
				// 先检查玩家职业
				if(GameCenter.inventoryMng.BackPackDictionary[key].NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof
				  || GameCenter.inventoryMng.BackPackDictionary[key].NeedProf == 0) /// 玩家职业符合
				{
					if(GameCenter.inventoryMng.BackPackDictionary[key].UseReqLevel<=GameCenter.mainPlayerMng.MainPlayerInfo.Level)
					{
						// Buff items are offered only when the player has no buff of type 20002.
						if(GameCenter.inventoryMng.BackPackDictionary[key].ActionType == EquipActionType.add_buff)
						{
							
						foreach(int data in GameCenter.mainPlayerMng.MainPlayerInfo.BuffList.Keys)
						{
						     BuffInfo info = GameCenter.mainPlayerMng.MainPlayerInfo.BuffList[data] as BuffInfo;
						      if(info.BuffTypeID == 20002)
						       {
									isHasbuff =true;
							   }
						 }
						if(isHasbuff == false)
						{
							GetNewEquipment(GameCenter.inventoryMng.BackPackDictionary[key]);
							break;
						}
						}
						else{
							
							// Timed items still cooling down are skipped. Timed items whose
							// countdown has reached 0 are offered immediately.
							if(GameCenter.inventoryMng.BackPackDictionary[key].IsNeedCountTime)
							{
								if(GameCenter.inventoryMng.BackPackDictionary[key].CountTime > 0)
								{
									continue;
								}
								
								else
								{
									GetNewEquipment(GameCenter.inventoryMng.BackPackDictionary[key]);
									break;
								}
							}
							
							if(GameCenter.inventoryMng.BackPackDictionary[key].Family==EquipmentFamily.CONSUMABLES)
							{
								GetNewEquipment(GameCenter.inventoryMng.BackPackDictionary[key]);
								break;
							}
							// 如果角色身上没有装备
							if(!GameCenter.inventoryMng.EquipDictionary.ContainsKey(GameCenter.inventoryMng.BackPackDictionary[key].Slot))
							{
								GetNewEquipment(GameCenter.inventoryMng.BackPackDictionary[key]);
								break;
							}
							// 直接判断装备数值
							else if(GameCenter.inventoryMng.EquipDictionary[GameCenter.inventoryMng.BackPackDictionary[key].Slot].BaseGS < GameCenter.inventoryMng.BackPackDictionary[key].BaseGS)
							{
								GetNewEquipment(GameCenter.inventoryMng.BackPackDictionary[key]);
								break;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// GetNewEquipment can still reject what GetNewEquipments selected. The bag function must be
	/// open, and items with EID 1831 or a dress action are dropped. The tip is then shown in three
	/// cases: the slot is empty and the class matches; the worn item is beaten according to
	/// IsBetter; or OldSort is 203, the level is met and no countdown is running.
	/// </summary>
	private void GetNewEquipment(EquipmentInfo equipInfo)
	{
		if( !GameCenter.mainPlayerMng.IsOpenFun( FunctionType.Bag, 1 ) )
		{
			return ;
		}
		// 如果隐藏时装，则终止
		if(equipInfo.EID == 1831 || equipInfo.ActionType == EquipActionType.add_dress)
		{
			return;
		}
		// 先判断是否是装备，再检查玩家职业
		if(equipInfo.Slot > InventoryConst.INVALID_SLOT && 
			!GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipInfo.Slot) &&
			InventoryUtility.CheckClass(equipInfo, GameCenter.curMainPlayer.Prof))/// 如果物品信息存在 且是装备 且玩家职业符合
		{
			// 如果角色身上没有装备
			if( itemTip != null )
			{
				itemTip.gameObject.SetActive( true);
				itemTip.FillNewItem( equipInfo );
			}
		}	
		// 判断玩家是否有该装备 如果有的话判断是否更好
		else if( equipInfo.Slot > InventoryConst.INVALID_SLOT &&
			GameCenter.inventoryMng.EquipDictionary.ContainsKey(equipInfo.Slot) && 
				equipInfo.IsBetter(GameCenter.inventoryMng.EquipDictionary[equipInfo.Slot]))
		{
					if( itemTip != null )
					{
						itemTip.gameObject.SetActive( true);
						itemTip.FillNewItem( equipInfo );
					}
		}
		
		else if(equipInfo.OldSort == 203
			&& equipInfo.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
		{
			if(equipInfo.IsNeedCountTime && equipInfo.CountTime > 0)
			{
			}
			else
			{
				
				if( null != itemTip )
				{
					itemTip.gameObject.SetActive( true );
					itemTip.FillNewItem( equipInfo );
				}
			}
		}
	}
	
	/// <summary>
	/// The apply button needs the union function open and an existing guild. It also needs new
	/// applicants or the NewMemberTip flag, plus approval authority and a position above plain
	/// member.
	/// </summary>
	private void CheckGuildMember()
	{
		if( !GameCenter.mainPlayerMng.IsOpenFun( FunctionType.Union  ) || GameCenter.guildMng.MyGuildInfo == null )
			guildApplyBtn.gameObject.SetActive(false);
		else if(GameCenter.guildMng.MyGuildInfo.NewMemberList.Count != 0 || GameCenter.guildMng.NewMemberTip)
		{
			if( GameCenter.guildMng.MyGuildInfo.Authority.approval == 0 || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER)
				guildApplyBtn.gameObject.SetActive(false);
			else
				guildApplyBtn.gameObject.SetActive(true);
		}
		else 
			guildApplyBtn.gameObject.SetActive(false);
			
	}
	
	private void TurnToGuildApply(GameObject obj)
	{
		GameCenter.uIMng.SwitchToUI( GUIType.GUILDMEMAPPLY );
	}
	
	private void TurnToGuildInvited(GameObject obj)
	{
		GameCenter.uIMng.SwitchToUI( GUIType.GUILDEINVITED );
	}
	
	private void GetNewSkill( SkillInfo skillInfo )
	{
		if(skillTip != null && skillInfo != null)
		{
			skillTip.gameObject.SetActive(true);
			skillTip.FillSkillInfo( skillInfo );
		}
	}
	
	private void TurnToBagWnd(GameObject obj)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK);
	}
	
	/// <summary>
	/// A combined diamond and bound diamond count below 100 shows message 137, whose callback opens
	/// the recharge window. Otherwise message 289 is shown with confirm and cancel callbacks, and
	/// only confirm sends the call request.
	/// </summary>
	private void CallEverybody(GameObject obj)
	{
		if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount + GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount < 100)
		{
			GameCenter.messageMng.AddClientMsg(137, (a) => GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP));
			return;
		}
		
		GameCenter.messageMng.AddClientMsg(289, (a)=>{ GameCenter.campMng.C2S_CallEveryBody();},(a)=>{});
	}
	
	/// <summary>
	/// Handler removal comes first, so the re-requested list cannot reach CheckNoFindBack while the
	/// button is being destroyed.
	/// </summary>
	private void OnClickSystemFindBack(GameObject obj)
	{
		//去掉图标前的释放，因为请求界面信息有时候会找不到记录
		GameCenter.systemFindBackMng.OnSystemFindBackItemInfoUpdate -= CheckNoFindBack;
		CloseFindBack();
		GameCenter.systemFindBackMng.C2S_ApplySystemFindBackInfoList();
		GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.SYSTEMFINDBACK;
		GameCenter.uIMng.SwitchToUI(GUIType.JACKETPOTSYSTEMFINDBACK);
	}

    /// <summary>
    /// Does nothing if power saving is already active. Otherwise it closes the current UI and skips
    /// the newbie guide step before creating the power-saving window.
    /// </summary>
    private void OnClickPowerSave(GameObject obj)
	{
		if(!GameCenter.systemSettingMng.IsPowerSaving)
		{
			GameCenter.uIMng.SwitchToUI(GUIType.NONE);
			GameCenter.newbieGuideMng.SkipGuideOperator();
			GameCenter.uIMng.GenGUI(GUIType.POWERSAVING, true);
		}
	}
	
	private void OnClickPing(GameObject _obj)
	{
		pingValueObj.SetActive(true);
	}
	
	private void OnClickRedBox(GameObject _obj)
	{
		GameCenter.guildMng.C2S_RequestGotRedBox();
	}
	
	private void OnClickPasswordRedBox(GameObject _obj)
	{
		GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.PassWordRed;
        GameCenter.uIMng.SwitchToUI(GUIType.PASSWORDRED, GUIType.NONE);
	}
	
	/// <summary>
	/// An existing friend window is released first so it is rebuilt. The history window is then
	/// opened with FRIEND as its second argument. Clearing HasHistory and hiding the badge mark the
	/// history as seen.
	/// </summary>
	private void OnClickFriendHietory(GameObject _obj)
	{
		if(GameCenter.uIMng.GetGui<MyFriendsWnd>() != null)
		{
			GameCenter.uIMng.ReleaseGUI(GUIType.FRIEND);
		}
		GameCenter.uIMng.SwitchToUI(GUIType.FRIEND);
		GameCenter.uIMng.SwitchToUI(GUIType.HISTORYITEMS, GUIType.FRIEND);
		
		GameCenter.newMyFriendMng.HasHistory = false;
		if(friendHistory != null)
		{
			friendHistory.SetActive(false);
		}
	}
	
	/// <summary>
	/// FirstRequestTeamInfo makes only the first click send the team info request. The chairman and
	/// vice chairman get the apply window, and all other positions get the player window.
	/// </summary>
	private void OnClickTeamCopy(GameObject _obj)
	{
		if(GameCenter.guildMng.FirstRequestTeamInfo)
		{
			GameCenter.guildMng.FirstRequestTeamInfo = false;
			GameCenter.guildMng.C2S_RequestGuildTeamInfo();
		}
		
		if(GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || 
			GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
		{
			GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONAPPLY);
		}
		else
		{
			GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONPLAYER);
		}
	}
	
	private void OnClickAdventureMall(GameObject _obj)
	{
		GameCenter.uIMng.SwitchToUI(GUIType.ADVENTUREMALL);
	}
	
	/// <summary>
	/// The remaining time is FreshTimes minus CurTime. Example: 5000 minus 4700 leaves 300, which
	/// is passed straight to StartIntervalTimer, unlike the StartTimer calls that add
	/// Time.realtimeSinceStartup. On timeout the button hides and FreshTimes is zeroed, so a later
	/// refresh computes a non-positive value and keeps it hidden.
	/// </summary>
	private void RefAdventureMall()
	{
		int left = GameCenter.mallMng.FreshTimes - GameCenter.mainPlayerMng.CurTime;
		if(left > 0)
		{
			if(adventureMallBtn != null)
			{
				adventureMallBtn.SetActive(true);
			}
			if(adventureMallTimes != null)
			{
				adventureMallTimes.timeShowMode = UITimer.TimeShowMode.Electron;
				adventureMallTimes.StartIntervalTimer(left);
				adventureMallTimes.onTimeOut = delegate(GameObject x) 
				{
					if(adventureMallBtn != null)
					{
						adventureMallBtn.SetActive(false);	
					}
					GameCenter.mallMng.FreshTimes = 0;
				};
			}
		}
		else
		{
			if(adventureMallBtn != null)
			{
				adventureMallBtn.SetActive(false);
			}
		}
		
	}
	
	
	#region 界面事件 与界面展示相关
	
	public void OpenPrompt(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ABYSSBOX);
    }

    /// <summary>
    /// The prompt is shown only when config holds an abyss box entry for the player's current scene
    /// ID, and RefreshTime then starts its countdown.
    /// </summary>
    public void ExistAbyssBox()
    {
        int sceneid = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
        if (ConfigMng.Instance.GetAbyssBoxRefBySceneID(sceneid) != null)
        {
            AbyssBoxPrompt.SetActive(true);
            RefreshTime();
        }
        else
        {
            AbyssBoxPrompt.SetActive(false);
        }
    }

    /// <summary>
    /// With BoxRefTime above 0 the timer target is BoxRefTime minus 1 plus seconds since startup.
    /// Example: 60 at realtime 200.7 gives 259. That target is stored back as BoxInfoTime. With no
    /// time left BoxInfoTime becomes 0 and the leave label shows at once.
    /// </summary>
    public void RefreshTime()
    {
        if (GameCenter.abyssBoxMng.BoxRefTime > 0)
        {
            int DownTimeNum = GameCenter.abyssBoxMng.BoxRefTime;
            if (!DownTime.gameObject.activeSelf)
            {
                DownTime.gameObject.SetActive(true);
                LeaveFor.SetActive(false);
            }
            DownTime.StartTimer(DownTimeNum - 1 + (int)Time.realtimeSinceStartup);
            DownTime.onTimeOut = delegate(GameObject x)
            {
                OutTime();
            };
            GameCenter.abyssBoxMng.BoxInfoTime = DownTime.GetTargetTime();
        }
        else
        {
            GameCenter.abyssBoxMng.BoxInfoTime = 0;
            OutTime();
        }
    }

    /// <summary>
    /// Swaps the countdown for the LeaveFor object, the end state of RefreshTime.
    /// </summary>
    public void OutTime()
    {
        DownTime.gameObject.SetActive(false);
        if (!LeaveFor.activeSelf)
        {
            LeaveFor.SetActive(true);
        }
    }
	/// <summary>
	/// Maps the config entry's sysId to a FunctionType. Only Bag is handled, by enabling the bag
	/// button when that function opens.
	/// </summary>
	protected void SysOpenFunction(int ID)
	{
		FunctionType sysFunctionType=(FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
		switch(sysFunctionType)
		{
			case FunctionType.Bag:
				bagBut.SetOpenState(true);
				break;
		}
	}
	
	/// <summary>
	/// Sets the bag button's initial state from whether the Bag function is open, since
	/// SysOpenFunction only reacts to later openings.
	/// </summary>
	protected void SetSysOpenFun()
	{
		bagBut.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Bag,1));
	}
	
	/// <summary>
	/// Skipped for ID 0, with no tip window assigned, or inside a dungeon scene. A config position
	/// other than 0 closes the open UIs and the box reward window, then shows the tip window.
	/// Position 0 finishes the open step immediately and sets the guide instance when guildId is
	/// non-zero.
	/// </summary>
	protected void NewSysOpenFun(int ID)
	{
		if(ID != 0 && sysFunWnd != null && GameCenter.curGameStage.SceneType != SceneType.DUNGEONS)//副本新功能引导提示
		{
			SysOpenRef sys = ConfigMng.Instance.GetSysOpenRef(ID);
			if(sys != null)
			{
				if(sys.position != 0)
				{
					GameCenter.uIMng.SwitchToUI(GUIType.NONE);
					GameCenter.uIMng.ReleaseGUI(GUIType.BOXREWARD);
					sysFunWnd.gameObject.SetActive(true);
					sysFunWnd.SetTipID(ID);
				}
				else
				{
					GameCenter.mainPlayerMng.FinishCurSysID();
					if(sys.guildId != 0)
					{
						GameCenter.newbieGuideMng.CurGuildInstanceID = sys.guildId;
					}
				}
			}
		}
	}
	
	protected void SysProFun(int ID)
	{
	}
	
	protected void SysProFun(int ID,bool isOpen)
	{
	}
	
	/// <summary>
	/// Ignores the task and reuses DartBtn, whose two arguments are also ignored.
	/// </summary>
	private void DartBtnUpdateTask(TaskInfo _info)
	{
		DartBtn(TaskDataType.Started, TaskType.Dart);
	}
	
	/// <summary>
	/// The button is visible while a dart task exists and is not finished. When it is hidden, the
	/// protect-dart window is released as well.
	/// </summary>
	private void DartBtn(TaskDataType _datatype, TaskType _type)
	{
		dart.gameObject.SetActive(GameCenter.taskMng.GetDartTaskInfo() != null && GameCenter.taskMng.GetDartTaskInfo().TaskState != TaskStateType.Finished);
		if( !dart.gameObject.activeSelf )
		{
			GameCenter.uIMng.ReleaseGUI(GUIType.PROTECTDART);
		}
	}

	/// <summary>
	/// Toggles the main player between escorting (ALONGDARK) and normal movement, based on the
	/// current FSM state.
	/// </summary>
	public void Dart()
	{
		if(GameCenter.curMainPlayer.CurFSMState == MainPlayer.EventType.ALONGDARK)
		{
			GameCenter.curMainPlayer.GoNormal();
		}
		else
		{
			GameCenter.curMainPlayer.DarkALong();
		}
	}
	
	/// <summary>
	/// The protect and stay objects are always shown opposite to each other.
	/// </summary>
	private void SetDartBtn(bool _flag)
	{
		dartProtectObj.SetActive(_flag);
		dartStayObj.SetActive(!_flag);
	}
	
	/// <summary>
	/// Shown only while the invitation list exists and is non-empty.
	/// </summary>
	private void SetGuildeInviteBtn()
	{
		List<GuildeInvitedData> list = GameCenter.guildMng.guildeInvitedDataList;
		guildeInvite.gameObject.SetActive(list != null && list.Count > 0);
	}
	
	/// <summary>
	/// Shown only while red box times remain and the player does not already hold one (HasRedBox is
	/// false).
	/// </summary>
	private void RefRedBoxBtn()
	{
		if(redBoxBtn != null)
		{
			if(GameCenter.guildMng.RedBoxTimes > 0)
			{
				if(GameCenter.guildMng.HasRedBox)
				{
					redBoxBtn.SetActive(false);
				}
				else
				{
					redBoxBtn.SetActive(true);
				}
			}
			else
			{
				redBoxBtn.SetActive(false);
			}
		}
	}
	
	private void RefGuildTeamCopyBtn()
	{
		if(guildTeamCopyBtn != null)
		{
			if(GameCenter.guildMng.HasDisplayGuildBtn)
			{
				guildTeamCopyBtn.SetActive(true);
			}
			else
			{
				guildTeamCopyBtn.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// While the Gift function is closed the button's state is left unchanged, not hidden.
	/// </summary>
	private void RefPasswordRedBoxBtn()
	{
		if(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift) &&  passwordRedBoxBtn != null)
		{
			if(GameCenter.commonHeroEquipMng.HasNewPasswordRedBag)
			{
				passwordRedBoxBtn.SetActive(true);
			}
			else
			{
				passwordRedBoxBtn.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Consumes the HasHistory flag and shows the badge. This method never hides it;
	/// OnClickFriendHietory does.
	/// </summary>
	private void RefFriendHietoryBtn()
	{
		if(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Friend) && GameCenter.newMyFriendMng.HasHistory)
		{
			GameCenter.newMyFriendMng.HasHistory = false;
			if(friendHistory != null)
			{
				friendHistory.SetActive(true);
			}
		}
	}
	
	#endregion
}
