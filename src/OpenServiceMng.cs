/*
 * Tracks the client side of the opening-server activities in four categories: Level, Warfare, Hero
 * and Gs. Each category has entries built from a config table, a reward state and a red-point
 * flag, and all but Warfare also keep a rank. Init fills the lists, registers the server message
 * handlers and requests the overall and activity timers. A positive activity time then triggers
 * one data request per category. Data and reward replies update states, ranks and entries, then
 * recompute the category's red point, which can also depend on a local level, fight-value or hero
 * check. CreateNew must be used so that a reused instance drops its handlers before registering
 * them again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Framework.ManagerTools;
using st.net.NetBase;

public class OpenServiceMng 
{
	#region 全局事件定义
	/// <summary>
	/// 界面更新事件定义
	/// </summary>
	public System.Action OnOpenLevelUpdate;
	public System.Action OnReceiveOpenLevelUpdate;
	public System.Action OnOpenWarfareUpdate;
	public System.Action OnReceiveOpenWarfareUpdate;
	public System.Action OnOpenHeroUpdate;
	public System.Action OnReceiveOpenHeroUpdate;
	public System.Action OnOpenGsUpdate;
	public System.Action OnReceivOpenGsUpdate;
	public System.Action OnOpenServiceWholeTimerEvent;
	public System.Action OnOpenServiceTimerEvent;
	#endregion
	
	#region 成员变量定义
	/// <summary>
	/// 开服活动数据
	/// </summary>
	public List<OpenServiceInfo> openLevelInfoList = new List<OpenServiceInfo>();
	public List<OpenServiceWarfareInfo> openWarfareInfoList = new List<OpenServiceWarfareInfo>();
	public List<OpenServiceHeroInfo> openHeroInfoList = new List<OpenServiceHeroInfo>();
	public List<OpenServiceGsInfo> openGsInfoList = new List<OpenServiceGsInfo>();
	/// <summary>
	/// -1 means no reply has arrived yet. Every check uses &gt; 0, so -1 and 0 both count as
	/// inactive.
	/// </summary>
	protected int openServiceWholeTimes = -1;
	public int OpenServiceWholeTimes{get{return openServiceWholeTimes;}set{openServiceWholeTimes = value;}}
	
	/// <summary>
	/// Activity timer from OPEN_SVR_FIVE_DAY_TIME. A positive value triggers the data requests and
	/// lets level, fight-value and hero events refresh red points.
	/// </summary>
	protected int openServiceTimes = -1;
	public int OpenServiceTimes{get{return openServiceTimes;}set{openServiceTimes = value;}}
	
	protected int levelMyRank;
	public int LevelMyRank{get{return levelMyRank;}set{levelMyRank = value;}}
	
	protected OpenServiceReward levelState;
	public OpenServiceReward LevelState{get{return levelState;}set{levelState = value;}}
	
	/// <summary>
	/// Warfare starts as Cannot, which UpdateRefRedPoint maps to no red point. The other states
	/// start at the enum's default value.
	/// </summary>
	protected OpenServiceReward warfareState = OpenServiceReward.Cannot;
	public OpenServiceReward WarfareState{get{return warfareState;}set{warfareState = value;}}
	
	protected int heroMyRank;
	public int HeroMyRank{get{return heroMyRank;}set{heroMyRank = value;}}
	
	protected OpenServiceReward heroState;
	public OpenServiceReward HeroState{get{return heroState;}set{heroState = value;}}
	
	protected int gsMyRank;
	public int GsMyRank{get{return gsMyRank;}set{gsMyRank = value;}}
	
	protected OpenServiceReward gsState;
	public OpenServiceReward GsState{get{return gsState;}set{gsState = value;}}
	#endregion
	
	
	#region 工厂方法
	/// <summary>
	/// Returns the shared instance and creates one only when GameCenter has none. A reused instance
	/// runs UnRegist first, so its network and attribute handlers are not registered twice.
	/// </summary>
	public static OpenServiceMng CreateNew(MainPlayerMng _mng)
	{
		if(GameCenter.openServiceMng==null)
		{
			OpenServiceMng newMng = new OpenServiceMng();
			newMng.Init(_mng);
			return newMng;
		}
		GameCenter.openServiceMng.UnRegist(_mng);
		GameCenter.openServiceMng.Init(_mng);
		return GameCenter.openServiceMng;
	}
	#endregion
	
	#region 成员方法
	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="_mng"></param>
	void Init(MainPlayerMng _mng)
	{
		// The lists are cleared first because CreateNew reuses the instance. Without this, every
		// config entry would be added again on each Init.
		openLevelInfoList.Clear();
		openWarfareInfoList.Clear();
		openHeroInfoList.Clear();
		openGsInfoList.Clear();
		InitOpenLevelInfoList(_mng);
		InitWarfareInfoList(_mng);
		InitHeroRankInfoList(_mng);
		InitOpenGSRankInfoList(_mng);
		// Handlers are registered before the requests below are sent.
		MsgHander.Regist((int)opCode.OPEN_SVR_TIME_LIMIT,S2C_GotWholeOpenServiceTimes);
		MsgHander.Regist((int)opCode.OPEN_SVR_FIVE_DAY_TIME,S2C_GotOpenServiceTimes);
		MsgHander.Regist((int)opCode.OPEN_SVR_FIVE_DAY_DATA,S2C_GotOpenServiceInfo);
		MsgHander.Regist((int)opCode.OPEN_SVR_FIVE_DAY_REWARD,S2C_GotReceiveReward);
		MsgHander.Regist((int)opCode.OPEN_SVR_FIVE_DAY_CAMP, S2C_GotWarfareWinInfo);
		C2S_ReqOpenServiceWholeTimer();
		C2S_ReqOpenServiceTimer();
		_mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;
        // Hero red-point refreshes come from entourage events. That hook is added only if the
        // entourage manager already exists, and UnRegist makes the same check.
        if (GameCenter.entourageMng != null)
        {
            GameCenter.entourageMng.OnEntourageEvent+= EntourageEventRef;
        }
	}
	
	/// <summary>
	/// 等级活动列表
	/// </summary>
	/// <param name="_mng"></param>
	protected void InitOpenLevelInfoList(MainPlayerMng _mng)
	{
		// Builds one entry per config row for the player's Prof. The other three Init list methods
		// follow the same pattern with their own tables.
		FDictionary carnivalData = ConfigMng.Instance.GetCarnivalLevelRefTable();
		foreach(CarnivalLevelRef input in carnivalData.Values)
		{
			OpenServiceInfo info = new OpenServiceInfo(input,_mng.MainPlayerInfo.Prof);
			if(info != null)
			{
				openLevelInfoList.Add(info);
			}	
		}
	}
	/// <summary>
	/// 战盟活动列表
	/// </summary>
	/// <param name="_mng"></param>
	protected void InitWarfareInfoList(MainPlayerMng _mng)
	{
		FDictionary carnivalData = ConfigMng.Instance.GetCarnivalWarfareRefTable();
		foreach(CarnivalWarfareRef input in carnivalData.Values)
		{
			OpenServiceWarfareInfo info = new OpenServiceWarfareInfo(input,_mng.MainPlayerInfo.Prof);
			if(info != null)
			{
				openWarfareInfoList.Add(info);
			}	
		}
	}
	/// <summary>
	/// 英雄榜活动列表
	/// </summary>
	/// <param name="_mng"></param>
	protected void InitHeroRankInfoList(MainPlayerMng _mng)
	{
		FDictionary carnivalData = ConfigMng.Instance.GetCarnivalHeroRefTable();
		foreach(CarnivalHeroRef input in carnivalData.Values)
		{
			OpenServiceHeroInfo info = new OpenServiceHeroInfo(input,_mng.MainPlayerInfo.Prof);
			if(info != null)
			{
				openHeroInfoList.Add(info);
			}	
		}
	}
	/// <summary>
	/// 高手榜活动列表
	/// </summary>
	/// <param name="_mng"></param>
	protected void InitOpenGSRankInfoList(MainPlayerMng _mng)
	{
		FDictionary carnivalData = ConfigMng.Instance.GetCarnivalGsRefTable();
		foreach(CarnivalGsRef input in carnivalData.Values)
		{
			OpenServiceGsInfo info = new OpenServiceGsInfo(input,_mng.MainPlayerInfo.Prof);
			if(info != null)
			{
				openGsInfoList.Add(info);
			}	
		}
	}
	
	/// <summary>
	/// Undoes Init's subscriptions. Lists and states are left alone, and the next Init resets or
	/// overwrites them.
	/// </summary>
	private void UnRegist(MainPlayerMng _mng)
	{
		_mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;
		MsgHander.UnRegist((int)opCode.OPEN_SVR_TIME_LIMIT,S2C_GotWholeOpenServiceTimes);
		MsgHander.UnRegist((int)opCode.OPEN_SVR_FIVE_DAY_TIME,S2C_GotOpenServiceTimes);
		MsgHander.UnRegist((int)opCode.OPEN_SVR_FIVE_DAY_DATA,S2C_GotOpenServiceInfo);
		MsgHander.UnRegist((int)opCode.OPEN_SVR_FIVE_DAY_REWARD,S2C_GotReceiveReward);
		MsgHander.UnRegist((int)opCode.OPEN_SVR_FIVE_DAY_CAMP, S2C_GotWarfareWinInfo);
        if (GameCenter.entourageMng != null)
        {
            GameCenter.entourageMng.OnEntourageEvent -= EntourageEventRef;
        }
	}
	/// <summary>
	/// 获取开服整体活动时间
	/// </summary>
	/// <param name="_info"></param>
	protected void S2C_GotWholeOpenServiceTimes(Pt _info)
	{
		// Replies of any other packet type are ignored.
		pt_open_svr_time_limit_d257 info = _info as pt_open_svr_time_limit_d257;
		if(info != null)
		{
			OpenServiceWholeTimes = info.time;
			if(OnOpenServiceWholeTimerEvent != null)
				OnOpenServiceWholeTimerEvent();
		}
	}
	
	/// <summary>
	/// 获取开服活动时间
	/// </summary>
	/// <param name="_info"></param>
	protected void S2C_GotOpenServiceTimes(Pt _info)
	{
		pt_open_svr_five_day_time_d249 info = _info as pt_open_svr_five_day_time_d249;
		if(info != null)
		{
			OpenServiceTimes = info.time;
			// Data for all four categories is requested only while the activity runs (time above
			// 0). The timer event is raised either way.
			if(OpenServiceTimes > 0)
			{
				C2S_ReqOpenServiceInfo(OpenServiceType.Level);
				C2S_ReqOpenServiceInfo(OpenServiceType.Warfare);
				C2S_ReqOpenServiceInfo(OpenServiceType.Hero);
				C2S_ReqOpenServiceInfo(OpenServiceType.Gs);
			}
			if(OnOpenServiceTimerEvent != null)
				OnOpenServiceTimerEvent();
		}
	}
	
	/// <summary>
	/// 领取奖励状态
	/// </summary>
	/// <param name="_info"></param>
	protected void S2C_GotOpenServiceInfo(Pt _info)
	{
		pt_open_svr_five_day_data_d24a info = _info as pt_open_svr_five_day_data_d24a;
		if(info != null)
		{
			// sort selects the category. Each branch stores the reward state, then recomputes its
			// red point, which raises OnOpenServiceRedPointUpdate, before raising its own update
			// event.
			switch((OpenServiceType)info.sort)
			{
				case OpenServiceType.Warfare:
					// Warfare carries no rank and no per-entry data.
					WarfareState =  (OpenServiceReward)info.prize_stat;
					UpdateRefRedPoint(OpenServiceType.Warfare);
					if(OnOpenWarfareUpdate != null)
						OnOpenWarfareUpdate();
					break;
				case OpenServiceType.Level:
					LevelState = (OpenServiceReward)info.prize_stat;
					LevelMyRank = info.rank;
					for(int i = 0; i < info.datas.Count; i++)
					{
						// Entries in datas map onto list entries from ID 2 upward: datas[0]
						// updates ID 2, datas[1] updates ID 3, and so on. The entry with ID 1
						// holds the rewards that S2C_GotReceiveReward plays.
						int id = i+2;
						openLevelInfoList.Find((OpenServiceInfo temp)=>{return temp.ID == id;}).UpdataRewardState(id,info.datas[i].name,(int)info.datas[i].data);
					}
					UpdateRefRedPoint(OpenServiceType.Level);
					if(OnOpenLevelUpdate != null)
						OnOpenLevelUpdate();
					break;
				case OpenServiceType.Hero:
					HeroState = (OpenServiceReward)info.prize_stat;
					HeroMyRank = info.rank;
					for(int i = 0; i < info.datas.Count; i++)
					{
						// Uses the same ID mapping as the Level branch, and also passes the hero's
						// ent_name.
						int id = i+2;
						openHeroInfoList.Find((OpenServiceHeroInfo temp)=>{return temp.ID == id;}).UpdataRewardState(id,info.datas[i].name,info.datas[i].ent_name,(int)info.datas[i].data);
					}
					UpdateRefRedPoint(OpenServiceType.Hero);
					if(OnOpenHeroUpdate != null)
						OnOpenHeroUpdate();
					break;
				case OpenServiceType.Gs:
					GsState = (OpenServiceReward)info.prize_stat;
					GsMyRank = info.rank;
					for(int i = 0; i < info.datas.Count; i++)
					{
						// Uses the same ID mapping as the Level branch.
						int id = i+2;
						openGsInfoList.Find((OpenServiceGsInfo temp)=>{return temp.ID == id;}).UpdataRewardState(id,info.datas[i].name,(int)info.datas[i].data);
					}
					UpdateRefRedPoint(OpenServiceType.Gs);
					if(OnOpenGsUpdate != null)
						OnOpenGsUpdate();
					break;
			}
		}
	}
	
	/// <summary>
	/// 领取奖励回调
	/// </summary>
	/// <param name="_info"></param>
	protected void S2C_GotReceiveReward(Pt _info)
	{
		pt_open_svr_five_day_reward_d24b info = _info as pt_open_svr_five_day_reward_d24b;
		if(info != null)
		{
			// A successful claim sets the state to HasReceive and plays the entry's RewardList as
			// a box reward, but only when the current stage is a PlayGameStage. It then clears the
			// red point.
			switch((OpenServiceType)info.sort)
			{
				case OpenServiceType.Warfare:
					WarfareState = OpenServiceReward.HasReceive;
					// Warfare rewards come from the entry with ID 3, while the other categories
					// use ID 1.
					OpenServiceWarfareInfo wOpenInfo = openWarfareInfoList.Find((OpenServiceWarfareInfo temp)=>{return temp.ID == 3;});
					// gifttype is set before the box reward plays, in every branch.
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					PlayGameStage wPlayStage = GameCenter.curGameStage as PlayGameStage;
					if(wPlayStage != null)
						wPlayStage.RandomBoxReward(wOpenInfo.RewardList);
					UpdateRefRedPoint(OpenServiceType.Warfare);
					if(OnReceiveOpenWarfareUpdate != null)
						OnReceiveOpenWarfareUpdate();
					break;
				case OpenServiceType.Level:
					LevelState = OpenServiceReward.HasReceive;
					OpenServiceInfo openInfo = openLevelInfoList.Find((OpenServiceInfo temp)=>{return temp.ID == 1;});
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					PlayGameStage playStage = GameCenter.curGameStage as PlayGameStage;
					if(playStage != null)
						playStage.RandomBoxReward(openInfo.RewardList);
					UpdateRefRedPoint(OpenServiceType.Level);
					if(OnReceiveOpenLevelUpdate != null)
						OnReceiveOpenLevelUpdate();
					break;
				case OpenServiceType.Hero:
					HeroState = OpenServiceReward.HasReceive;
					OpenServiceHeroInfo hOpenInfo = openHeroInfoList.Find((OpenServiceHeroInfo temp)=>{return temp.ID == 1;});
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					PlayGameStage hPlayStage = GameCenter.curGameStage as PlayGameStage;
					if(hPlayStage != null)
						hPlayStage.RandomBoxReward(hOpenInfo.RewardList);
					UpdateRefRedPoint(OpenServiceType.Hero);
					if(OnReceiveOpenHeroUpdate != null)
						OnReceiveOpenHeroUpdate();
					break;
				case OpenServiceType.Gs:
					GsState = OpenServiceReward.HasReceive;
					OpenServiceGsInfo gOpenInfo = openGsInfoList.Find((OpenServiceGsInfo temp)=>{return temp.ID == 1;});
					GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
					PlayGameStage gPlayStage = GameCenter.curGameStage as PlayGameStage;
					if(gPlayStage != null)
						gPlayStage.RandomBoxReward(gOpenInfo.RewardList);
					UpdateRefRedPoint(OpenServiceType.Gs);
					if(OnReceivOpenGsUpdate != null)
						OnReceivOpenGsUpdate();
					break;
			}
		}
	}
	
	/// <summary>
	/// The packet's content is not read. Its arrival alone makes the warfare reward claimable and
	/// lights the red point, without raising OnOpenWarfareUpdate.
	/// </summary>
	protected void S2C_GotWarfareWinInfo(Pt _info)
	{
		pt_open_svr_five_day_camp_d24c info = _info as pt_open_svr_five_day_camp_d24c;
		if(info != null)
		{
			WarfareState = OpenServiceReward.NoReceive;
			UpdateRefRedPoint(OpenServiceType.Warfare);
		}
	}
	
	/// <summary>
	/// 向服务器请求开服每日登陆运营活动是否开启
	/// </summary>
	public void C2S_ReqOpenServiceWholeTimer()
	{
		// This request carries only the action code.
		pt_action_d002 msg = new pt_action_d002
		{
			action = (ushort)opCode.OSA_OPEN_SVR_CIRCLE_TIME,
		};
		NetMsgMng.SendMsg(msg);
	}
	
	/// <summary>
	/// 向服务器请求开服活动是否开启
	/// </summary>
	public void C2S_ReqOpenServiceTimer()
	{
		pt_action_d002 msg = new pt_action_d002
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_TIME,
		};
		NetMsgMng.SendMsg(msg);
	}
	
	/// <summary>
	/// 向服务器请求开服活动数据
	/// </summary>
	public void C2S_ReqOpenServiceInfo(OpenServiceType _type)
	{
		// data carries the OpenServiceType value, so each category needs its own call.
		pt_action_int_d003 msg = new  pt_action_int_d003
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_DATA,
			data = (ulong)_type,
		};
		NetMsgMng.SendMsg(msg);
	}
	/// <summary>
	/// 向服务器请求领取等级达到奖励
	/// </summary>
	public void C2S_AskGetLevelReward(OpenServiceInfo _info)
	{
		// Nothing is sent when the entry is null or JugeBagIsEnough rejects its RewardList, and
		// the caller gets no feedback. The request names only the category, not the entry.
		if(_info == null)
			return;
		if(!GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList))
			return;
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_REWARD,	
			data = (ulong)OpenServiceType.Level,
		};
		NetMsgMng.SendMsg(msg);
	}
	
	/// <summary>
	/// 向服务器请求领取大乱斗胜利奖励
	/// </summary>
	public void C2S_AskGetWarfareReward(OpenServiceWarfareInfo _info)
	{
		// Applies the same checks as C2S_AskGetLevelReward, for the Warfare category.
		if(_info == null)
			return;
		if(!GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList))
			return;
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_REWARD,	
			data = (ulong)OpenServiceType.Warfare,
		};
		NetMsgMng.SendMsg(msg);
	}
	/// <summary>
	/// 向服务器请求领取英雄榜达到奖励
	/// </summary>
	public void C2S_AskGetHerolReward(OpenServiceHeroInfo _info)
	{
		// Applies the same checks as C2S_AskGetLevelReward, for the Hero category.
		if(_info == null)
			return;
		if(!GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList))
			return;
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_REWARD,
			data = (ulong)OpenServiceType.Hero,
		};
		NetMsgMng.SendMsg(msg);
	}
	/// <summary>
	/// 向服务器请求领取高手榜达到奖励
	/// </summary>
	public void C2S_AskGetGsReward(OpenServiceGsInfo _info)
	{
		// Applies the same checks as C2S_AskGetLevelReward, for the Gs category.
		if(_info == null)
			return;
		if(!GameCenter.inventoryMng.JugeBagIsEnough(_info.RewardList))
			return;
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = (ushort)opCode.OSA_OPEN_SVR_FIVE_DAY_REWARD,
			data = (ulong)OpenServiceType.Gs,
		};
		NetMsgMng.SendMsg(msg);
	}
	/// <summary>
	/// 角色等级是否达到领取条件
	/// </summary>
	/// <value><c>true</c> if this instance is level enough; otherwise, <c>false</c>.</value>
	public bool IsLevelEnough
	{
		get{
			bool bo = false;
			// The threshold is inclusive: level 55 qualifies, 54 does not.
			if(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 55)
			{
				bo = true;
			}
			return bo;}
	}
	/// <summary>
	/// 4星英雄是否达到领取条件
	/// </summary>
	public bool HasFourStarHero
	{
		get{
			bool bo = false;
			// Becomes true as soon as any active hero has four or more stars. Inactive heroes
			// never count.
			foreach(EntourageInfo info in GameCenter.entourageMng.EntourageDic.Values)
			{
				if(info.CurStarNum >= 4 && info.IsActive)
				{
					bo = true;	
					break;
				}
			}
			return bo;
		}
	}
	
	/// <summary>
	/// 战力是否达到领取条件
	/// </summary>
	public bool IsGsEnough
	{
		get{
			bool bo = false;
			// The threshold is inclusive: a FightValue of 30000 qualifies, 29999 does not.
			if(GameCenter.mainPlayerMng.MainPlayerInfo.FightValue >= 30000)
			{
				bo = true;	
			}
			return bo;
		}
	}
	
	private void AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
	{
		// Outside the activity period (OpenServiceTimes not above 0), attribute changes leave red
		// points alone.
		if(OpenServiceTimes > 0)
		{
			// Level changes refresh the Level point and fight-value changes refresh the Gs point.
			// Other tags do nothing.
			if(tag == ActorBaseTag.Level)
				UpdateRefRedPoint(OpenServiceType.Level);
			if(tag == ActorBaseTag.FightValue)
				UpdateRefRedPoint(OpenServiceType.Gs);
		}
	}
	
	private void EntourageEventRef(int _i)
	{
		// Any entourage event refreshes the Hero point, and its argument is not used.
		if(OpenServiceTimes > 0){
			UpdateRefRedPoint(OpenServiceType.Hero);
		}
	}
	
	/// <summary>
	/// UpdateRefRedPoint writes these flags. Code that sets them directly is overridden at the next
	/// recompute for that category.
	/// </summary>
	protected bool levelOpenServiceRed;
	public bool LevelOpenServiceRed
	{
		get{return levelOpenServiceRed;}
		set{levelOpenServiceRed = value;}
	}
	
	protected bool warfareOpenServiceRed;
	public bool WarfareOpenServiceRed
	{
		get{return warfareOpenServiceRed;}
		set{warfareOpenServiceRed = value;}
	}
	
	protected bool heroOpenServiceRed;
	public bool HeroOpenServiceRed
	{
		get{return heroOpenServiceRed;}
		set{heroOpenServiceRed = value;}
	}
	
	protected bool gsOpenServiceRed;
	public bool GsOpenServiceRed
	{
		get{return gsOpenServiceRed;}
		set{gsOpenServiceRed = value;}
	}
	
	public System.Action OnOpenServiceRedPointUpdate;
	/// <summary>
	/// Recomputes one category's red flag from its reward state. It always raises
	/// OnOpenServiceRedPointUpdate afterwards, even if the flag did not change.
	/// </summary>
	private void UpdateRefRedPoint(OpenServiceType _type)
	{
		switch(_type)
		{
		case OpenServiceType.Warfare:
			// Warfare has no local condition, so only NoReceive lights it.
			if(WarfareState == OpenServiceReward.NoReceive)
			{
				WarfareOpenServiceRed = true;
			}else if(WarfareState == OpenServiceReward.HasReceive)
			{
				WarfareOpenServiceRed = false;
			}else if(WarfareState == OpenServiceReward.Cannot)
			{
				WarfareOpenServiceRed = false;
			}
			break;	
		case OpenServiceType.Level:
			// For Level, Hero and Gs, NoReceive lights the point only if the local check passes.
			// For example, NoReceive at level 60 turns it on and at level 50 turns it off.
			// HasReceive turns it off, and any other state leaves the flag as it was.
			if(LevelState == OpenServiceReward.NoReceive)
			{
				if(IsLevelEnough)
				{
					LevelOpenServiceRed = true;
				}else
				{
					LevelOpenServiceRed = false;
				}
			}else if(LevelState == OpenServiceReward.HasReceive)
			{
				LevelOpenServiceRed = false;
			}
			break;	
		case OpenServiceType.Hero:
			if(HeroState == OpenServiceReward.NoReceive)
			{
				if(HasFourStarHero)
				{
					HeroOpenServiceRed = true;
				}else
				{
					HeroOpenServiceRed = false;
				}
			}else if(HeroState == OpenServiceReward.HasReceive)
			{
				HeroOpenServiceRed = false;
			}
			break;
		case OpenServiceType.Gs:
			if(GsState == OpenServiceReward.NoReceive)
			{
				if(IsGsEnough)
				{
					GsOpenServiceRed = true;
				}else
				{
					GsOpenServiceRed = false;
				}
			}else if(GsState == OpenServiceReward.HasReceive)
			{
				GsOpenServiceRed = false;
			}
			break;
		}
		
		if(OnOpenServiceRedPointUpdate != null)
			OnOpenServiceRedPointUpdate();
	}
	
	#endregion
}
