using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public partial class ConfigMng
{
	#region Member

	//this will load asset async, this is the pending number
	protected int pendings;
	//a single ConfigMng is favorable
	protected static ConfigMng instance;
	//extension of asset files (the version using is ".unity3d")
	protected string extension = ".unity3d";
	protected FDictionary arrowRefTable = new FDictionary();
	 
	protected FDictionary abyssConfigRefTable = new FDictionary();//回忆追想 配置表
	protected FDictionary SFBConfigRefTable = new FDictionary();//回忆表

	protected FDictionary PETTHINGS = new FDictionary();
	protected FDictionary PETMETIRIS = new FDictionary ();

	protected FDictionary attributeTypeRefTable = new FDictionary();
	protected FDictionary activitiesRefTable = new FDictionary();
	protected FDictionary activeStageRewardRefTable = new FDictionary();
	protected FDictionary guildPowerRefTable = new FDictionary();

	protected FDictionary archeologyPointRefTable = new FDictionary();
	protected FDictionary archeologyEnemyRefTable = new FDictionary();

	protected FDictionary achievementRefTable = new FDictionary();
	protected FDictionary achieveLevelRefTable = new FDictionary();
	protected FDictionary achieveTypeRefTable = new FDictionary();
	protected FDictionary adventureRefTable = new FDictionary();
	protected FDictionary arenaRewardRefTable = new FDictionary();
	protected FDictionary activereMinderRefTable = new FDictionary();
    protected FDictionary adventureStoreRefTable = new FDictionary();
	protected FDictionary battleFieldRefTable = new FDictionary();
	protected FDictionary buyGoldRefTable = new FDictionary();
	protected FDictionary privateBossRefTable = new FDictionary();
	protected FDictionary bigLuckWheelRefTable = new FDictionary();


	protected FDictionary campRefTable = new FDictionary();

	protected FDictionary createSettingRefTable = new FDictionary();
	protected FDictionary cosmeticRefTable = new FDictionary();
	protected FDictionary campActRefTable = new FDictionary();

	protected FDictionary carnivalLevelRefTable = new FDictionary();
	protected FDictionary carnivalWarfareRefTable = new FDictionary();

	protected FDictionary carnivalHeroRefTable = new FDictionary();
	protected FDictionary carnivalGsRefTable = new FDictionary();
	protected FDictionary dressSuitTable = new FDictionary();
	protected FDictionary dailyRewardRefTable = new FDictionary();


	protected FDictionary diamondRefTable = new FDictionary();
	protected FDictionary diamondLevRefTable = new FDictionary();
	protected FDictionary diamondExpRefTable = new FDictionary();

	protected FDictionary dungenChapterRefTable = new FDictionary();
	protected FDictionary dungenRewardRefTable = new FDictionary();
	protected FDictionary dungeonGroupRefTable = new FDictionary();
	protected FDictionary dungeonGroupTable = new FDictionary();
	protected FDictionary storyDungeonRefTable = new FDictionary();
	protected FDictionary dungeonRefTable = new FDictionary();
	protected FDictionary dungeonSceneTypeTable = new FDictionary();
	protected FDictionary debrisRefTable = new FDictionary();
	protected FDictionary guildDonateRefTable = new FDictionary();


	protected FDictionary dropContentRefTable = new FDictionary();
	protected FDictionary drawRefTable = new FDictionary();
	protected FDictionary dartRefTable = new FDictionary();


	protected FDictionary entourageRefTable = new FDictionary();
	protected FDictionary entourageExpRefTable = new FDictionary();
	protected FDictionary entourageTalkRefTable = new FDictionary();

	protected FDictionary equipmentRefTable = new FDictionary();
	protected FDictionary resIDRefTable = new FDictionary();
	protected FDictionary equipImpRewardRefTable = new FDictionary();


	
	protected FDictionary countryEnRefTable = new FDictionary();

	protected FDictionary flyPointRefTable = new FDictionary();
	protected FDictionary sceneFlyPointRefTable = new FDictionary();

	protected FDictionary fettersRefTable = new FDictionary();
	protected FDictionary fettersLvRefTable = new FDictionary();


    protected FDictionary fortressRefTable = new FDictionary();


	protected FDictionary guildDungeonTeamRefTable = new FDictionary();


	protected FDictionary guildFunctionRefTable = new FDictionary();
	protected FDictionary guildRankRefTable = new FDictionary();
	protected FDictionary guildRedBoxRefTable = new FDictionary();
	protected FDictionary guildRedBoxDiamondRefTable = new FDictionary();
	protected FDictionary guildLevRefTable = new FDictionary();

	protected FDictionary gsRewardRefTable = new FDictionary();
	protected FDictionary growthConfigRefTable = new FDictionary();
	protected Dictionary<int,GrowthConfigRef> growConfigDic = new Dictionary<int, GrowthConfigRef>();

	protected FDictionary growthTypeRefTable = new FDictionary();

	protected FDictionary herosChallengeRefTable = new FDictionary();

	protected FDictionary heroDekaronRefTable = new FDictionary();
	protected FDictionary heroStarRewardRefTable = new FDictionary();
	protected FDictionary heroExpeditionRefTable = new FDictionary();
	protected FDictionary heroMasteryRefTable = new FDictionary();
	protected FDictionary heroMasteryGrowRefTable = new FDictionary();
	protected FDictionary heroMasteryLevelRefTable = new FDictionary();

	protected FDictionary improveRefTable = new FDictionary();//强化
	protected FDictionary inscriptionConfigRefTable = new FDictionary();//铭文
	protected FDictionary inscriptionGrowRefTable = new FDictionary();//铭文强化
	public Dictionary<int,List<InscriptionGrowStepRef>> inscriptionGrowRefDic = new Dictionary<int, List<InscriptionGrowStepRef>>();
	protected FDictionary inscriptionClassRefTable = new FDictionary();//铭文进阶
	public Dictionary<int,List<InscriptionClassRef>> inscriptionClassRefDic = new Dictionary<int, List<InscriptionClassRef>>();
	protected FDictionary kingSquareRefTable = new FDictionary();

	protected FDictionary levelRewardTable = new FDictionary();

	protected FDictionary largeMapRefTable = new FDictionary();
	

	protected FDictionary monsterTable = new FDictionary();
	protected FDictionary monsterDistributionTable = new FDictionary();
	protected FDictionary sceneMonsterDistributionRefTable = new FDictionary();
	protected FDictionary mailTable = new FDictionary();
	protected FDictionary mountRefTable = new FDictionary();
	protected FDictionary mountEqRefTable = new FDictionary();
	protected FDictionary mountIllusionRefTable = new FDictionary();
	protected FDictionary militarySkillRefTable = new FDictionary();
	protected FDictionary militaryRefTable = new FDictionary();

	protected FDictionary moveSandRefTable = new FDictionary();


	protected FDictionary sourceRefTable = new FDictionary();
	protected FDictionary mainCityHangUpRefTable = new FDictionary();
	protected FDictionary npcRefTable = new FDictionary();
	protected FDictionary npcTypeRefTable = new FDictionary();
	protected FDictionary npcActionRefTable = new FDictionary();
	protected FDictionary npcAIRefTable = new FDictionary();//npc对话表

	protected FDictionary newguideRefTable = new FDictionary();
	
	protected FDictionary nameRefTable = new FDictionary();

	protected FDictionary onlineRefTable = new FDictionary();
	
	protected FDictionary playerConfigRefTable = new FDictionary();
	protected FDictionary playerExpRefTable = new FDictionary();

	protected FDictionary bubbleRefTable = new FDictionary();

	protected FDictionary petRefTable = new FDictionary();
	protected FDictionary petSkill = new FDictionary();
	protected FDictionary petCollect = new FDictionary();
	protected FDictionary paraRefTable = new FDictionary();
	protected FDictionary paraDesRefTable = new FDictionary();

	protected FDictionary passiveSkillRefTable = new FDictionary();
	protected FDictionary peakLvRefTable = new FDictionary();
    protected FDictionary postWeekRewardRefTable = new FDictionary();//特权配置表
    protected FDictionary powerFurnRefTable = new FDictionary();
    protected FDictionary powerFurnLevelRefTable = new FDictionary();
    public Dictionary<int, List<PowerFurnLevelStepRef>> powerFurnLevelRefDic = new Dictionary<int, List<PowerFurnLevelStepRef>>();
	protected FDictionary relationRefTable = new FDictionary();
	protected FDictionary rankElementRefTable = new FDictionary();

	//获取神器相关
	protected FDictionary relicRefTable = new FDictionary();
	FDictionary relicRecoveredRefTable = new FDictionary ();
	FDictionary rubbishSwrodRefTable = new FDictionary();
	FDictionary relicRecoverLvRefTable = new FDictionary();
	protected FDictionary relicItemNumRefTable = new FDictionary();
	protected FDictionary relicLevelSkillRefTable = new FDictionary();
    protected FDictionary rechargeRefTable = new FDictionary();//充值表
    protected FDictionary vipRefTable = new FDictionary();//VIP
	protected FDictionary rechargeLoginRefTable = new FDictionary();//充值表
	protected FDictionary rechargeGrowRefTable = new FDictionary();//充值表
	protected FDictionary rechargeFirstRefTable = new FDictionary();//充值表
	protected FDictionary rechargeDaysRewardRefTable = new FDictionary();//充值表
	protected FDictionary randPropRefTable = new FDictionary();

	//工会副本相关
	protected FDictionary guildDungeonRefTable = new FDictionary();
	protected FDictionary royalBoxRefTable = new FDictionary();//皇室宝箱表
	protected FDictionary artifactRefTable = new FDictionary();
	
	protected FDictionary sceneRefTable = new FDictionary();
	protected FDictionary sceneNPCRefTable = new FDictionary();
	protected FDictionary sceneItemRefTable = new FDictionary();
	protected FDictionary sceneItemDisRefTable = new FDictionary();

	protected FDictionary skillMainRefTable = new FDictionary();
	protected FDictionary skillProfRefTable = new FDictionary();
	protected FDictionary skillPerformanceRefTable = new FDictionary();
	protected FDictionary skillRuneRefTable = new FDictionary();
	protected Dictionary<int, SkillRuneRef> skillRuneRefDic = new Dictionary<int, SkillRuneRef>();

	protected FDictionary skillMainLvRefTable = new FDictionary();
	protected FDictionary starLevelRefTable = new FDictionary();
	protected FDictionary skillBuffRefTable = new FDictionary();
	protected FDictionary skillLvDataRefTable = new FDictionary();
	protected FDictionary storeCellRefTable = new FDictionary();
	protected FDictionary mallRefTable = new FDictionary();
	protected FDictionary serverMSGRefTable = new FDictionary();
	protected FDictionary signsRefTable = new FDictionary();//签到表
	protected FDictionary dailyCheckStageRefTable = new FDictionary();
	protected FDictionary storyRewardRefTable = new FDictionary();
	protected FDictionary sysOpenRefTable = new FDictionary();
	protected FDictionary suitRefTable = new FDictionary();
	protected FDictionary soulLinkRefTable = new FDictionary();

	protected FDictionary starPropertyRefTable = new FDictionary();
	protected List<StarPropertyRef> starPropertyRefList = new List<StarPropertyRef>();

	protected FDictionary taskConfigTable = new FDictionary();
	protected FDictionary startTaskDic = new FDictionary();//开场任务
	protected FDictionary dailyTaskRefList = new FDictionary(); //周常任务表
	protected FDictionary startTaskDicByType = new FDictionary();//开场任务分类型

	protected FDictionary trapRefTable = new FDictionary();

	protected FDictionary titleRefTable = new FDictionary();
	protected FDictionary guildTecExpRefTable = new FDictionary();
	protected FDictionary guildTecRefTable = new FDictionary();
	private List<TipsRef> tipsRefTable = new List<TipsRef>();
	protected FDictionary trialsGroupRefTable = new FDictionary();
	protected FDictionary trialsDiffRefTable = new FDictionary();

	protected FDictionary targetMainRefTable = new FDictionary();
	protected FDictionary targetConfigRefTable = new FDictionary();
	protected FDictionary timeLimitSwitchRefTable = new FDictionary();
	protected FDictionary textReplaceConfigRefTable = new FDictionary();
	protected FDictionary treasuresActiveRefTable = new FDictionary();
	protected FDictionary toppkRefTable = new FDictionary();
	protected FDictionary toppkRankRewardRefTable = new FDictionary();
	protected FDictionary toppkScoreRewardRefTable = new FDictionary();
	protected FDictionary truckRefTable = new FDictionary();
	protected FDictionary uiLevelConfigRefTable = new FDictionary();
	protected FDictionary subTypeBelongTable = new FDictionary();
	protected FDictionary uiLabelTranslationRefTable = new FDictionary();
	protected FDictionary useLimitRefTable = new FDictionary();

	protected FDictionary wildBossRefTable = new FDictionary();
	protected FDictionary wildBossIDTable = new FDictionary();
	protected FDictionary warFightGuideRefTable = new FDictionary();
	protected FDictionary masteryRefTable = new FDictionary();
	protected FDictionary masteryExpRefTable = new FDictionary();

	protected string fontArray = string.Empty;


	protected FDictionary boxingClubRefTable = new FDictionary();
	protected FDictionary boxingClubRefSceneTable=new FDictionary();
	protected FDictionary abyssBoxRefTable = new FDictionary();
	protected FDictionary abyssBoxRefSceneTable=new FDictionary();
	#endregion


	#region Tabel access Interface

	public ConfigMng(bool _isDevelopmentPattern)
	{
		extension = _isDevelopmentPattern == true ? ".unity3d" : ".unity3d";
	}

	public int Pendings{get{return pendings;}}

	public static ConfigMng Instance
	{
		get{if(instance==null){instance=new ConfigMng(false);}return instance;}
	}

    #region 通用单配置一个文件

    public void InitSingleTable<T>(string _name, Action<T> _callBack) where T : AssetTable
    {
        pendings++;
        AssetMng.instance.LoadAsset<T>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + _name + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                if (_callBack != null)
                    _callBack(x);
            }
        }, false);
    }

    #endregion 


	#region arrow
	//箭矢配置表
	public void InitArrowRefTable()
	{
		pendings++;
		arrowRefTable.Clear();
		AssetMng.instance.LoadAsset<ArrowRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "ArrowConfig" + extension,(x,y)=>
		                                         {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					arrowRefTable[x.infoList[i].arrowId] = x.infoList[i];
				}
			}
		});
	}

	//get config by id
	public ArrowRef GetArrowRef(int _id)
	{
		if( !arrowRefTable.ContainsKey(_id)) 
		{
			Debug.LogError("ArrowRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		return arrowRefTable[_id] as ArrowRef;
	}

	#endregion

	#region 回忆追想 配置表

	/// <summary>
	/// 回忆追想，加载配置表
	/// </summary>
	public void InitAbyssConfigRefTable()
	{
		pendings++;
		abyssConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<AbyssConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "abyssConfig" + extension, (x, y) =>
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; ++i)
				{
					abyssConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// 获取回忆追想配置表
	/// </summary>
	/// <returns></returns>
	public FDictionary GetAbyssConfigRefTable()
	{
		return abyssConfigRefTable;
	}

    /// <summary>
    /// 根据Id获取配置
    /// </summary>
    /// <returns>The abyss config reference.</returns>
    /// <param name="_id">Identifier.</param>
	public AbyssConfigRef GetAbyssConfigRef(int _id)
    {
		if (!abyssConfigRefTable.ContainsKey(_id))
        {
                return null;
        }
        return abyssConfigRefTable[_id] as AbyssConfigRef;
    }

	#endregion 

	#region 快捷回忆 配置表

	/// <summary>
	/// 回忆，加载配置表
	/// </summary>
	public void InitSFBConfigRefTable()
	{
		pendings++;
		SFBConfigRefTable.Clear();
		AssetMng.instance.LoadAsset<SystemRetrieveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "retrieve" + extension, (x, y) =>
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; ++i)
				{
					SFBConfigRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

    public FDictionary GetSystemRetrieveRefTable()
    {
        return SFBConfigRefTable;
    }
    public SystemRetrieveRef GettemRetrieveRef(int _id)
	{
		if( !SFBConfigRefTable.ContainsKey(_id)) 
		{
			return null;
		}
		return SFBConfigRefTable[_id] as SystemRetrieveRef;
	}
    #endregion 


	#region 门宠魔物

	/// <summary>
	/// 魔物，加载配置表
	/// </summary>
	public void InitPetThingsConfigRefTable()
	{
		pendings++;
		PETTHINGS.Clear();
		AssetMng.instance.LoadAsset<PetsPropertyRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petsProperty" + extension, (x, y) =>
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; ++i)
				{
					PETTHINGS[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetPetThingsRefTable()
	{
		return PETTHINGS;
	}
	public PetsPropertyRef GetPetThingsRef(int _id)
	{
		if( !PETTHINGS.ContainsKey(_id)) 
		{
			return null;
		}
		return PETTHINGS[_id] as PetsPropertyRef;
	}
	#endregion

	#region 门宠圣物
	/// <summary>
	/// 圣物，加载配置表
	/// </summary>
	public void InitPetMetrisConfigRefTable()
	{
		pendings++;
		PETMETIRIS.Clear();
		AssetMng.instance.LoadAsset<PetGorwItemRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "gorwItem" + extension,(x,y)=>
		                                                 {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					PETMETIRIS[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetPetMetrisRefTable()
	{
		return PETMETIRIS;
	}
	public PetGorwItemRef GetPetMetrisRef(int _id)
	{
		if( !PETMETIRIS.ContainsKey(_id)) 
		{
			return null;
		}
		return PETMETIRIS[_id] as PetGorwItemRef;
	}
	#endregion 

	#region 属性类型
	/// <summary>
	/// 属性类型
	/// </summary>
	public void InitAttributeTypeRefTable()
	{
		pendings++;
		attributeTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<AttributeTypeRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "CharPropertyConfig" + extension,(x,y)=>
		                                                   {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					attributeTypeRefTable[(ActorPropertyTag)x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// 根据索引获得属性配置信息
	/// </summary>
	/// <param name="_tag">属性索引</param>
	public AttributeTypeRef GetAttributeTypeRef(ActorPropertyTag _tag)
	{
		if( !attributeTypeRefTable.ContainsKey(_tag)) 
		{
			Debug.LogError("attributeTypeRefTable 中找不到索引为"+_tag+"的配置!");
			return null;
		}
		return attributeTypeRefTable[_tag] as AttributeTypeRef;
	}

	public string GetAttributeTypeName(ActorPropertyTag _tag)
	{
		if( !attributeTypeRefTable.ContainsKey(_tag)) 
		{
			return "UnKnow Property : " + _tag.ToString();
		}
		
		AttributeTypeRef _typeRef = attributeTypeRefTable[_tag] as AttributeTypeRef;
		
		return _typeRef == null ? string.Empty : _typeRef.stats;
	}

	/// <summary>
	/// 获取属性类型表中的特殊属性
	/// </summary>
	public List<AttributeTypeRef> GetAllPeakTag()
	{
		List<AttributeTypeRef> _attributeTypeRef = new List<AttributeTypeRef> ();
		foreach( AttributeTypeRef refer in attributeTypeRefTable.Values ) 
		{
			if(refer.propType != ActorPropertyTag.NULL )
			{
				_attributeTypeRef.Add(refer);
			}
		}
		return _attributeTypeRef;
	}

	#endregion

	#region 活动
	/// <summary>
	/// 活动配置表
	/// </summary>
	public void InitActivitiesRefTable()
	{
		pendings++;
		activitiesRefTable.Clear();
		AssetMng.instance.LoadAsset<ActivitiesRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "activities" + extension,(x,y)=>
		                                                {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					activitiesRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public FDictionary GetActivitiesRefTable()
	{
		return activitiesRefTable;
	}
	
	public ActivitiesRef GetActivitiesRef(int _id)
	{
		if( !activitiesRefTable.ContainsKey(_id)) 
		{
			Debug.LogError("activitiesRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		return activitiesRefTable[_id] as ActivitiesRef;
	}
	#endregion

	#region 活动奖励
	/// <summary>
	/// 冲级与特权表表
	/// </summary>
	public void InitActRewardsRefTable()
	{
		pendings++;
		activeStageRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<ActRewardsRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "actRewards" + extension,(x,y)=>
		                                                {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					activeStageRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public FDictionary GetActRewardsRefTable()
	{
		return activeStageRewardRefTable;
	}

	public ActRewardsRef GetActRewardsRef(int _id)
	{
		if( !activeStageRewardRefTable.ContainsKey(_id)) 
		{
			Debug.LogError("activeStageRewardRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		return activeStageRewardRefTable[_id] as ActRewardsRef;
	}

	#endregion 活动奖励

	#region Authority

	/// <summary>
	/// 公会权限
	/// </summary>
	public void InitGuildPowerRefTable()
	{
		pendings++;
		guildPowerRefTable.Clear();
		
		AssetMng.instance.LoadAsset<AuthorityRefTable>(
			AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) 
		                                               + "Authority" + extension,
		                                               (x,y)=>
		                                               {
			pendings--;
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					guildPowerRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public AuthorityRef GetAuthority(int _id)
	{
		if(guildPowerRefTable.ContainsKey(_id))
		{
			return guildPowerRefTable[_id] as AuthorityRef;
		}
		else
		{
			return null;
		}
	}

	#endregion

	#region 考古
	/// <summary>
	/// 初始化考古宝箱
	/// </summary>
	public void InitArcheologyPointRefTable()
	{
		pendings++;
		archeologyPointRefTable.Clear();
		AssetMng.instance.LoadAsset<ArcheologyPointRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "archeologyPoint" + extension,(x,y)=>
		                                                     {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					archeologyPointRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public ArcheologyPointRef GetArcheologyPointRef(int _id)
	{
		if( archeologyPointRefTable.ContainsKey(_id)) 
		{
			return archeologyPointRefTable[_id] as ArcheologyPointRef;
		}
		Debug.LogError("archeologyPointRefTable 中找不到索引为"+_id+"的配置!");
		return null;
	}

	/// <summary>
	/// 考古首领配置表
	/// </summary>
	public void InitArcheologyEnemyRefTable()
	{
		pendings++;
		archeologyEnemyRefTable.Clear();
		AssetMng.instance.LoadAsset<ArcheologyEnemyRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "archeologyEnemy" + extension,(x,y)=>
		                                                     {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					archeologyEnemyRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public ArcheologyEnemyRef GetArcheologyEnemyRefTable(int _id)
	{
		if( archeologyEnemyRefTable.ContainsKey(_id)) 
		{
			return archeologyEnemyRefTable[_id] as ArcheologyEnemyRef;
		}
		Debug.LogError("archeologyEnemyRefTable 中找不到索引为"+_id+"的配置!");
		return null;
	}

	#endregion 

	#region 成就
	/// <summary>
	/// 成就
	/// </summary>
	public void InitAchievementRefTable()
	{
		pendings++;
		achievementRefTable.Clear();
		AssetMng.instance.LoadAsset<AchievementRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "achievement" + extension,(x,y)=>
		                                                 {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					achievementRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetAchievementRefTable()
	{
		return achievementRefTable;
	}

	public int GetAchievementRefTablesLenth()
	{
		return achievementRefTable.Count;
	}
	
	public AchievementRef GetAchievementRef(int _id)
	{
		if( achievementRefTable.ContainsKey(_id)) 
		{
			return achievementRefTable[_id] as AchievementRef;
		}
		Debug.LogError("achievementRefTable 中找不到索引为"+_id+"的配置!");
		return null;
	}

	/// <summary>
	/// 成就等级
	/// </summary>
	public void InitAchieveLevelRefTable()
	{
		pendings++;
		achieveLevelRefTable.Clear();
		AssetMng.instance.LoadAsset<AchieveLevelRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "achieveLevel" + extension,(x,y)=>
		                                                  {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					achieveLevelRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});
	}
	
	public AchieveLevelRef GetAchieveLevelRef(int _id)
	{
		if( _id > 0 )
		{
			if( achieveLevelRefTable.ContainsKey(_id)) 
			{
				return achieveLevelRefTable[_id] as AchieveLevelRef;
			}
			Debug.LogError("achieveLevelRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		else
		{
			return null;
		}
	}
	
	public int GetAchieveLevelRefTableLenth()
	{
		return achieveLevelRefTable.Count;
	}

	/// <summary>
	/// 成就类型
	/// </summary>
	public void InitAchieveTypeRefTable()
	{
		pendings++;
		achieveTypeRefTable.Clear();
		AssetMng.instance.LoadAsset<AchieveTypeRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "achieveType" + extension,(x,y)=>
		                                                 {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					achieveTypeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	public AchieveTypeRef GetAchieveTypeRef(int _id)
	{
		if( _id > 0 )
		{
			if( achieveTypeRefTable.ContainsKey(_id)) 
			{
				return achieveTypeRefTable[_id] as AchieveTypeRef;
			}
			Debug.LogError("achieveTypeRefTable 中找不到索引为"+_id+"的配置!");
			return null;
		}
		else
		{
			return null;
		}
	}

	#endregion

	#region 试炼秘境
	/// <summary>
	/// * 试炼
	/// </summary>
	public void InitAdventureRefTable()
	{
		pendings++;
		adventureRefTable.Clear();
		AssetMng.instance.LoadAsset<AdventureRefTable>(  AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "adventure" + extension,(x,y)=>
		                                               {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					adventureRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public int GetAdventureRefTableLenth()
	{
		return adventureRefTable.Count;
	}

    public FDictionary GetAdventureRefTable()
    {
        return adventureRefTable;
    }
	
	public AdventureRef GetAdventureRef(int _id)
	{
		if( adventureRefTable.ContainsKey(_id)) 
		{
			return adventureRefTable[_id] as AdventureRef;
		}
		Debug.LogError("adventureRefTable 中找不到索引为"+_id+"的配置!");
		return null;
	}
	#endregion

	#region 竞技奖励表
	/// <summary>
	/// 竞技奖励表
	/// </summary>
	public void InitArenaRewardRefTable()
	{
		pendings++;
		arenaRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<ArenaRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "arenaReward" + extension,(x,y)=>
		                                                 {
			pendings--; 
			if(y == EResult.Success) 
			{
				for( int i = 0; i < x.infoList.Count; ++i )
				{
					arenaRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	#endregion

	#endregion

}
