/*
 * Lists the player's camp ranks, shows the selected rank's stat bonuses, picture and reward items,
 * and runs the rank skill slots with their upgrade panel. On open, ShowContent creates or reuses
 * one row per rank, and each row calls RefreshProp when clicked or when it is the player's own
 * rank; RefreshBase then pins the view to the player's own rank. curMilitaryRef holds the rank on
 * display and myMilitaryRef the player's own, and whether they are the same object decides which
 * claim and return buttons show. Camp manager events redraw skills, honour and exp figures and the
 * claim state.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using st.net.NetBase;
using _ErrorCode = com.net.MiscPacket._ErrorCode;

public class MilitaryBaseWnd : SubWnd {

	[Header("选择军衔Grid-前6位")]
		public UIGrid			militaryFather;
		public UILabel			propLab;
		public UIGrid			rewardFather;
		public UIButton			getRewardBtn;
		public GameObject		hasGotObj;
		public UISlider 		slider;
		public UILabel			sliderNum;
	[Header("选择军衔Grid-后6位")]
		public GameObject		skillDesObj;
		public UILabel			skillNameLab;
		public UILabel			skillLvLab;
		public UILabel			skillDesLab;
		public UISprite			skillIcon;
		public UITexture		bigIcon;
		public GameObject		hasUnLock;
		public GameObject		notUnLock;
		public GameObject		fullObj;
		public UIPanel			panel;
		public UIScrollView		scrollView;
		public float			panelDiffValue;
		public UILabel			honorLimitLab;
		public UIButton			rebackMyMilitary;
		/// <summary>
		/// Rank currently shown; set by every RefreshProp call.
		/// </summary>
		private MilitaryLevelRef curMilitaryRef;
		/// <summary>
		/// Player's own rank, with the level capped as in RefreshBase; only set in RefreshBase.
		/// </summary>
		private MilitaryLevelRef myMilitaryRef;
		
	[Header("下一个军衔技能")]
		public UILabel			nextStepMilitaryLabel;
		public UISprite			nextStepSp;
		public UILabel			nextName;
		public UnityEngine.GameObject	des1;
		public UnityEngine.GameObject	des2;
		public UnityEngine.GameObject	skillBaseGo;

	[Header("激活道具信息")]
		public ItemUI			consumeItem;
		public UILabel			consumeName;
		public UILabel			consumeLabel;
		public UILabel			goldLabel;
		public UIButton			addlevBtnTrue;

		/// <summary>
		/// Slots filled by position from the camp manager's skill list, so that list must not be
		/// longer than this array.
		/// </summary>
		public MilitarySkill[]	skillItems = new MilitarySkill[3];
		public UIButton[]		addLevBtn = new UIButton[3];
		protected MilitarySkillRef	curMilitarySkillRef;
		protected MilitarySkillRef	nextSkill;
		/// <summary>
		/// Index of the skill slot whose description panel is open; it indexes both addLevBtn and
		/// the camp manager's skill list.
		/// </summary>
		protected int				curChooseTog = 0;

		/// <summary>
		/// Rank rows keyed by rank id, kept across opens so reopening refreshes rows instead of
		/// adding duplicates.
		/// </summary>
		private Dictionary<int, MilitarySingle>		allMilitaryItems = new Dictionary<int, MilitarySingle>();
		/// <summary>
		/// Reward item slots keyed by position 0..n-1, reused between ranks.
		/// </summary>
		private Dictionary<int, ItemUI>				allItems = new Dictionary<int, ItemUI>();

	private void Awake() {
		// Asks the server for camp activity and the skill list; the replies arrive through the
		// events bound in HandEvent.
		GameCenter.campMng.C2S_AskCampActivity();
		GameCenter.campMng.C2S_ReqSkillList();
		UIEventListener.Get(getRewardBtn.gameObject).onClick = GetReward;
		if (rebackMyMilitary != null) {
			UIEventListener.Get(rebackMyMilitary.gameObject).onClick = RebackMilitary;
		}
		for (int i = 0; i < addLevBtn.Length; i++) {
			if (addLevBtn[i] != null) {
				UIEventListener.Get(addLevBtn[i].gameObject).onClick = OpenDesObj;
				// The slot index travels as the listener parameter and OpenDesObj reads it back to
				// pick the matching skill.
				UIEventListener.Get(addLevBtn[i].gameObject).parameter = i;
			}
		}
		if (addlevBtnTrue != null) {
			UIEventListener.Get(addlevBtnTrue.gameObject).onClick = AddSkillLev;
		}
	}

	protected override void OnOpen() {
		base.OnOpen();
		// Order matters: ShowContent's rows may call RefreshProp before myMilitaryRef is set, and
		// RefreshBase then sets it and redraws so the button states compare against the player's
		// own rank.
		ShowContent();
		RefreshBase();
	}
	
	protected override void OnClose() {
		base.OnClose();
	}
	
	protected override void HandEvent(bool _bind) {
		base.HandEvent(_bind);
		if (_bind) {
			GameCenter.campMng.OnGotPrizeEvent += GetBtnRefresh;
			GameCenter.campMng.OnCampHonorEvent += RefreshSkill;		//** 每日上限刷新
			GameCenter.campMng.OnSkillLevUpdate += RefreshSkill;					//** 升级刷新信息
			// After a level-up the open description is redrawn for the same slot through
			// curChooseTog.
			GameCenter.campMng.OnSkillLevUpdate += ShowSkillDes;					// 刷新技能说明

		} else {
			GameCenter.campMng.OnGotPrizeEvent -= GetBtnRefresh;
			GameCenter.campMng.OnCampHonorEvent -= RefreshSkill;
			GameCenter.campMng.OnSkillLevUpdate -= RefreshSkill;
			GameCenter.campMng.OnSkillLevUpdate -= ShowSkillDes;
		}
	}
	
	private void OnDisable() {
		// Removing a delegate that is not attached has no effect, so this can run before or after
		// HandEvent(false).
		GameCenter.campMng.OnGotPrizeEvent -= GetBtnRefresh;
		GameCenter.campMng.OnCampHonorEvent -= RefreshSkill;
	}

	#region open前调用的方法
	
	private void ShowContent() {						//*在打开方法中调用显示各种信息
		FDictionary refDic = ConfigMng.Instance.GetMilitaryRefTable();
		foreach (MilitaryLevelRef data in refDic.Values) {
			// Only the player's camp is listed, and level 1 is left out.
			if (data.camp != GameCenter.mainPlayerMng.MainPlayerInfo.Camp) continue;
			if (data.level == 1) continue;					// 排除一级军衔
			if (!allMilitaryItems.ContainsKey(data.id)) {
				MilitarySingle single = MilitarySingle.CreateNew(militaryFather.transform);
				single.SetData(data.level, RefreshProp);
				allMilitaryItems[data.id] = single;
			} else {
				allMilitaryItems[data.id].SetData(data.level, RefreshProp);
			}
			if (militaryFather != null) {
				militaryFather.Reposition();
			}
		}
		// Scrolls the list toward the player's rank once all rows exist.
		SetPaneloffset();
	}
	
	/// <summary>
	/// Builds one line per attribute bonus, swaps the big picture, sets the lock and progress
	/// markers from the selected level against the player's capped level, then refreshes rewards
	/// and buttons.
	/// </summary>
	private void RefreshProp(MilitaryLevelRef _data) {				// 刷新属性(加成 大图 当前军衔)
		curMilitaryRef = _data;
		StringBuilder bui = new StringBuilder(512);
		for (int i = 0; i < curMilitaryRef.propList.Count; i++) {
			var tagName = ConfigMng.Instance.GetAttributeTypeName(curMilitaryRef.propList[i].tag);
			var growsValue = curMilitaryRef.propList[i].growsValue;
			bui.Append (tagName + "+     " + growsValue + "\n");
		}
		propLab.text = "[b]" + bui.ToString ();
		if (curMilitaryRef != null) {
			Texture bigTexture = exResources.GetResource(ResourceType.TEXTURE, curMilitaryRef.bigpic) as Texture;
			if (bigTexture != null) {
				bigIcon.mainTexture = bigTexture;
				bigTexture = null;
			}
		}
		int curMilitaryLvTmp = 0;
		// Half the whole rank table's count is the top level: with 24 entries the cap is 12, so a
		// player at level 13 is treated as 12.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv >= (ConfigMng.Instance.GetMilitaryRefTable().Count / 2)) {
			curMilitaryLvTmp = ConfigMng.Instance.GetMilitaryRefTable().Count / 2;
		} else {
			curMilitaryLvTmp = GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv;
		}
		// On the player's own rank the lock markers hide; the progress slider shows unless that
		// rank is the top, where the full marker shows instead.
		if (_data.level == curMilitaryLvTmp) {
			hasUnLock.SetActive(false);
			notUnLock.SetActive(false);
			if(curMilitaryLvTmp == (ConfigMng.Instance.GetMilitaryRefTable().Count / 2)) {
				slider.gameObject.SetActive(false);
				if(fullObj != null) {
					fullObj.SetActive(true);
				}
			}else{
				slider.gameObject.SetActive(true);
				if(fullObj != null) {
					fullObj.SetActive(false);
				}
			}
		} else {
			// Lower ranks show as unlocked and higher ones as locked, and the slider only appears
			// on the player's own rank.
			hasUnLock.SetActive(_data.level < curMilitaryLvTmp);
			notUnLock.SetActive(_data.level > curMilitaryLvTmp);
			slider.gameObject.SetActive(false);
			if(fullObj != null) {
				fullObj.SetActive(false);
			}
		}
		RefreshReward(curMilitaryRef.rewardId);
		GetBtnRefresh();
	}
	
	private void RefreshBase() {
		int curMilitaryLvTmp = 0;
		if (GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv >= (ConfigMng.Instance.GetMilitaryRefTable().Count / 2)) {
			curMilitaryLvTmp = ConfigMng.Instance.GetMilitaryRefTable().Count / 2;
		} else {
			curMilitaryLvTmp = GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv;
		}
		// The player's own rank is looked up with the same cap as RefreshProp, so both agree on
		// which rank is "mine".
		myMilitaryRef = ConfigMng.Instance.GetMilitary(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, curMilitaryLvTmp);
		if (myMilitaryRef != null) {
			Texture bigTexture = exResources.GetResource(ResourceType.TEXTURE, myMilitaryRef.bigpic) as Texture;
			if (bigTexture != null) {
				bigIcon.mainTexture = bigTexture;
				bigTexture = null;
			}
			RefreshReward(myMilitaryRef.rewardId);
			RefreshProp(myMilitaryRef);
			GetBtnRefresh();
		}
	}
	
	/// <summary>
	/// Hides every cached slot and then fills one per drop entry, creating slots as needed: after a
	/// reward of 5 items, a reward of 3 refills slots 0 to 2 and leaves 3 and 4 hidden.
	/// </summary>
	private void RefreshReward(int _rewardID) {								// 更新可领取物品
		for (int i = 0; i < allItems.Count; i++) {
			if (allItems[i] != null) {
				allItems[i].gameObject.SetActive(false);
			}
		}
		List<DropContentRef> refList = ConfigMng.Instance.GetDropItemListByDropId(_rewardID);
		for (int i = 0; i < refList.Count; i++) {
			EquipmentInfo reward = new EquipmentInfo(refList[i].rewardItemId, refList[i].rewardNum, EquipmentBelongTo.PREVIEW);
			if (!allItems.ContainsKey(i)) {
				ItemUI itemUI = ItemUI.CreatNew(rewardFather.transform, Vector3.zero, Vector3.one, true);
				itemUI.FillInfo(reward);
				allItems[i] = itemUI;
				allItems[i].gameObject.SetActive(true);
			} else {
				allItems[i].FillInfo(reward);
				allItems[i].gameObject.SetActive(true);
			}
		}
		if (rewardFather != null) {
			rewardFather.Reposition();
		}
	}
	#endregion
		
	#region 更新对应信息
	
	/// <summary>
	/// Redraws every skill slot; for the slot matching the chosen skill id it looks up the
	/// following skill, the rank that unlocks it and its config, and shows them as the next step.
	/// </summary>
	private void RefreshSkill() {								// 刷新军衔技能
		for (int i = 0; i < GameCenter.campMng.militarySkillDataList.Count; i++) {
			military_skill_info skillInfo = GameCenter.campMng.militarySkillDataList[i];
			if (skillInfo != null) {
				skillItems[i].SetData((int)skillInfo.military_skill_id, (int)skillInfo.military_skill_lev, ChooseSkill);
				if ((long)skillInfo.military_skill_id == (long)GameCenter.campMng.curChooseId) {			//** 当前军衔技能
					// Passes the slot's 1-based position with the skill id.
					nextSkill = ConfigMng.Instance.GetNexSkillID(i + 1, (int)skillInfo.military_skill_id);
					if(nextSkill != null) {
						MilitaryLevelRef nextMilitary = ConfigMng.Instance.GetMilitary(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, nextSkill.ranklv);
						SkillMainConfigRef nextRef = ConfigMng.Instance.GetSkillMainConfigRef(nextSkill.skill);
						ShowNextSkillDes(nextRef, nextMilitary);
					} else {
						ShowNextSkillDes(null, null);
					}
					
				}
			}
		}
		// nextSkill keeps its last value between calls, so this clears the next-step panel only
		// when no next skill was ever found.
		if(nextSkill == null) {
			ShowNextSkillDes(null, null);
		}
		// Rank exp progress as a fraction: 30 of 120 gives 0.25.
		slider.value = (float)GameCenter.campMng.MyCampInfo.CurMilitaryExp / (float)GameCenter.campMng.MyCampInfo.NeedMilitaryExp;
		sliderNum.text = "[b]" + GameCenter.campMng.MyCampInfo.CurMilitaryExp + "/" + GameCenter.campMng.MyCampInfo.NeedMilitaryExp;
		// Honour earned today against the daily limit.
		honorLimitLab.text = "[b]" + GameCenter.campMng.MyCampInfo.CurHonorToday + "/" + GameCenter.campMng.MyCampInfo.MaxHonorToday;
	}
	
	/// <summary>
	/// The change request is not sent here directly: it goes out from the callback handed to
	/// AddClientMsg with the success code, and only when a skill was passed.
	/// </summary>
	private void ChooseSkill(SkillMainConfigRef _data) {						// 发送改变技能命令
		GameCenter.messageMng.AddClientMsg((int)_ErrorCode.ERR_UPDATE_MILITARY_SKILL_SUCCESS, delegate (object[] args) {
			if(_data != null) {
				GameCenter.campMng.C2S_ChangeSkill(_data.skillId);
			}
		});
	}
	
	private void OpenDesObj(GameObject go) {
		if (skillDesObj != null) {
			skillDesObj.SetActive(true);
		}
		// Reads the slot index stored in Awake and keeps it for later redraws.
		curChooseTog = (int)UIEventListener.Get(go).parameter;
		military_skill_info skillInfo = GameCenter.campMng.militarySkillDataList[curChooseTog];
		if (skillInfo != null) {
			ShowSkillDes(skillInfo);
		}
	}
	
	private void ShowSkillDes() {
		military_skill_info skillInfo = GameCenter.campMng.militarySkillDataList[curChooseTog];
		ShowSkillDes(skillInfo);
	}
	
	/// <summary>
	/// Fills the name, description, icon and level, then the upgrade cost for this skill and level:
	/// the item needed, the owned count against the needed count (owning 3 of 5 shows 3/5) and the
	/// gold.
	/// </summary>
	private void ShowSkillDes(military_skill_info _data) {
		if (_data != null) {
			SkillMainConfigRef nextRef = ConfigMng.Instance.GetSkillMainConfigRef((int)_data.military_skill_id);
			if (nextRef != null) {
				if (skillNameLab != null) {
					skillNameLab.text = "[b]" + nextRef.skillName;
				}
				if (skillDesLab != null) {
					skillDesLab.text = "[b]" + nextRef.skillDes;
				}
				if (skillIcon != null) {
					skillIcon.spriteName = nextRef.skillIcon;
				}
			}
			if (skillLvLab != null) {
				skillLvLab.text = "[b]LV." + _data.military_skill_lev;
			}

			curMilitarySkillRef = ConfigMng.Instance.GetMilitarySkillRef((int)_data.military_skill_id, (int)_data.military_skill_lev);
			if (curMilitarySkillRef != null) {
				if(addlevBtnTrue != null)
				{
					// The upgrade button is hidden when both the next skill and the next level are
					// 0, which marks the last level.
					addlevBtnTrue.gameObject.SetActive(!(curMilitarySkillRef.nextskill==0 && curMilitarySkillRef.nextlv==0));
				}
				if (consumeItem != null) {
					EquipmentInfo reward = new EquipmentInfo(curMilitarySkillRef.item, curMilitarySkillRef.itemnum, EquipmentBelongTo.PREVIEW);
					if (reward != null) {
						consumeItem.FillInfo(reward);
						if (consumeName != null) {
							consumeName.text = reward.ItemName;
						}
					}
				}
				if (consumeLabel != null) {
					int myCount = GameCenter.inventoryMng.GetNumberByID(curMilitarySkillRef.item);
					consumeLabel.text = myCount + "/" + curMilitarySkillRef.itemnum;
				}
				if (goldLabel != null) {
					goldLabel.text = curMilitarySkillRef.glod.ToString();
				}
			}
		}
	}
	
	/// <summary>
	/// A null skill shows the top-rank text and hides the next-step icon, name, rank label and
	/// second line; otherwise it shows the unlocking rank and the next skill.
	/// </summary>
	private void ShowNextSkillDes(SkillMainConfigRef _skillRef, MilitaryLevelRef _nextStepMilitaryRef) {
		if (_skillRef != null)
		{
			if(nextStepMilitaryLabel != null && _nextStepMilitaryRef != null) {
				nextStepMilitaryLabel.text = _nextStepMilitaryRef.rankname;
			}
			if (nextStepSp != null) {
				nextStepSp.spriteName = _skillRef.skillIcon ;
			}
			if(nextName != null) {
				nextName.text = _skillRef.skillName;
			}
			if(des1 != null) {
				des1.GetComponent<UILabel>().text = "军衔达到";
			}
		} else {
			if(des1 != null) {
				des1.GetComponent<UILabel>().text = "已经最高级军衔技能";
			}
		}
		if(des2 != null) {
			des2.SetActive(_skillRef != null);
		}
		if(skillBaseGo != null) {
			skillBaseGo.SetActive(_skillRef != null);
		}
		if(nextStepMilitaryLabel != null) {
			nextStepMilitaryLabel.gameObject.SetActive(_skillRef != null);
		}
	}
	
	/// <summary>
	/// These are reference comparisons: the claim button needs an available prize and the player's
	/// own rank on display, the claimed marker needs no prize and the own rank, and the return
	/// button shows for any other rank.
	/// </summary>
	private void GetBtnRefresh() {
		getRewardBtn.gameObject.SetActive(GameCenter.campMng.MyCampInfo.CanGetPrize && curMilitaryRef == myMilitaryRef);
		hasGotObj.gameObject.SetActive(!GameCenter.campMng.MyCampInfo.CanGetPrize && curMilitaryRef == myMilitaryRef);
		if (rebackMyMilitary != null) {
			rebackMyMilitary.gameObject.SetActive(curMilitaryRef != myMilitaryRef);
		}
	}
	#endregion

	/// <summary>
	/// Resets the scroll when the shown rank is 7 or more levels above the player's own, then
	/// re-runs the player's own row, whose SetData reselects it and redraws through RefreshProp.
	/// </summary>
	private void RebackMilitary(GameObject go) {
		if (curMilitaryRef != null) {
			if (curMilitaryRef.level - myMilitaryRef.level >= 7) {
				if (scrollView != null) {
					scrollView.ResetPosition();
				}
			}
		}
		if (allMilitaryItems.ContainsKey(myMilitaryRef.id)) {
			MilitarySingle showSingle = allMilitaryItems[myMilitaryRef.id];
			if (showSingle != null) {
				showSingle.SetData(myMilitaryRef.level, RefreshProp);
			}
		}
	}
	
	private void GetReward(GameObject go) {
		GameCenter.campMng.C2S_AskGetPrize(CampAction.GETPRIZE);
	}
	
	public void CloseSkillDes() {
		skillDesObj.SetActive(false);
		skillNameLab.text = string.Empty;
		skillLvLab.text = string.Empty;
		skillDesLab.text = string.Empty;
	}
	/// <summary>
	/// Checks run in order: the player's rank level must be above the skill's required rank level
	/// (rank 5 needed: level 5 is refused, level 6 passes), then enough items and gold; only then
	/// is the upgrade requested.
	/// </summary>
	public void AddSkillLev(GameObject go) {
		if (curMilitarySkillRef != null) {
			int myCount = GameCenter.inventoryMng.GetNumberByID(curMilitarySkillRef.item);
			if (myMilitaryRef.level <= curMilitarySkillRef.ranklv) {
				GameCenter.messageMng.AddClientMsg((int)_ErrorCode.ERR_UPDATE_MILITARY_SKILL_LEVELLIMIT);
			}else if (curMilitarySkillRef.itemnum > myCount 
				|| GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount < curMilitarySkillRef.glod) {
				GameCenter.messageMng.AddClientMsg((int)_ErrorCode.ERR_NOT_ENOUGH_RES);
			} else {
				GameCenter.campMng.C2S_ReqAddSkillLev(curMilitarySkillRef.skill);
			}
		}
	}
	/// <summary>
	/// Uses the uncapped rank level: above 3 it scrolls by -0.2 per level past 4, so level 6
	/// scrolls -0.4; momentumAmount is set to 100 for the call and back to 35 after.
	/// </summary>
	public void SetPaneloffset() {
		int tmpIndex = GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv;
		if (tmpIndex > 3) {
			scrollView.momentumAmount = 100f;
			scrollView.Scroll( - 0.2f * (tmpIndex - 4) );
			scrollView.momentumAmount = 35f;
		}
	}
}
