/*
 * Loads game configuration tables from the persistent-data Config folder into keyed lookup tables
 * on ConfigMng, and answers lookups against them. Each Init method raises the shared pendings
 * counter, clears its table or tables, and asks AssetMng to load one asset. The load callback
 * lowers the counter and, on success, copies each row of infoList into the table under a key
 * field. The Get methods read those tables and return null when a key is absent, most of them also
 * logging an error. A table stays empty until its callback has run, so lookups belong after the
 * loads, and a few loaders also fill a second index that other getters read.
 */
using TABLE_RANDOM;
using TABLE;
using UnityEngine;
using System;
using System.Collections.Generic;
using AssetDataType;

///<summary>
///配置管理类
///</summary>
public partial class ConfigMng  {

	/// <summary>
	/// A missing id logs an error and returns null. The as cast also turns a stored value of
	/// another type into null.
	/// </summary>
	public ChargeFirstRef GetChargeFirstRef(int _id)
	{
		if(!rechargeFirstRefTable.ContainsKey(_id)){
			Debug.LogError("rechargeFirstRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return rechargeFirstRefTable[_id] as ChargeFirstRef;
	}

	/// <summary>
	/// Returns the live table itself, not a copy, so callers see the rows a later reload puts back
	/// into it.
	/// </summary>
	public FDictionary GetRechargeFirstRefTable()
	{
		return rechargeFirstRefTable;
	}

	/// <summary>
	/// Loads rechargeDaysReward rows keyed by id, using the load pattern that every Init method
	/// below repeats.
	/// </summary>
	public void InitRechargeDaysRewardRefTable()
	{
		// pendings rises before the request and falls in the callback whatever the result, so it
		// counts loads still waiting for an answer. A failed load therefore releases the count but
		// leaves this table empty after the Clear.
		pendings ++;
		// The table is cleared in place rather than replaced, so references handed out by the
		// table getters stay attached to the refilled data.
		rechargeDaysRewardRefTable.Clear();
		// The path is the Config folder under the persistent data path, then the file's base name,
		// then the shared extension suffix.
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rechargeDaysReward" + extension;
		AssetMng.instance.LoadAsset<RechargeDaysRewardRefTable>(path, delegate(RechargeDaysRewardRefTable asset, EResult result) {
			pendings --;
			// Only a successful result touches the table. On failure the rows are never read, so
			// asset is not dereferenced.
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					// Rows are stored through the indexer, so a repeated id keeps the last row.
					// For example, ids 5, 7, 5 leave two entries, and the second row with id 5
					// wins.
					rechargeDaysRewardRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Logs and returns null for an absent id, like most getters here.
	/// </summary>
	public RechargeDaysRewardRef GetRechargeDaysRewardRef(int _id)
	{
		if(!rechargeDaysRewardRefTable.ContainsKey(_id)){
			Debug.LogError("rechargeDaysRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return rechargeDaysRewardRefTable[_id] as RechargeDaysRewardRef;
	}

	/// <summary>
	/// Hands out the live table, which is refilled in place by InitRechargeDaysRewardRefTable.
	/// </summary>
	public FDictionary GetRechargeDaysRewardRefTable()
	{
		return rechargeDaysRewardRefTable;
	}

	/// <summary>
	/// Fills randPropRefTable by row id from the randmPropertyConfig file.
	/// </summary>
	public void InitRandPropRefTable()
	{
		pendings ++;
		randPropRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "randmPropertyConfig" + extension;
		AssetMng.instance.LoadAsset<RandPropRefTable>(path, delegate(RandPropRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					randPropRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public RandPropRef GetRandPropRef(int _id)
	{
		if(!randPropRefTable.ContainsKey(_id)){
			Debug.LogError ("randPropRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return randPropRefTable[_id] as RandPropRef;
	}

    /// <summary>
    /// Raid rows land in guildDungeonRefTable. GetRaidRef, GetRaidRefByDungeonID and
    /// GetRaidRefTable all read this same table.
    /// </summary>
    public void InitGuildDungeonRefTable()
    {
        pendings++;
        guildDungeonRefTable.Clear();
        string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "raid" + extension;
        AssetMng.instance.LoadAsset<RaidRefTable>(path, delegate (RaidRefTable asset, EResult result) {
            pendings--;
            if (result == EResult.Success)
            {
                for (int i = 0; i < asset.infoList.Count; i++)
                {
                    guildDungeonRefTable[asset.infoList[i].id] = asset.infoList[i];
                }
                    
            }
        });
    }

    /// <summary>
    /// Silent lookup: an absent id returns null without logging.
    /// </summary>
    public RaidRef GetRaidRef(int _id)
    {
        if (guildDungeonRefTable.ContainsKey(_id))
        {
            return guildDungeonRefTable[_id] as RaidRef;
        }
        return null;
    }

    /// <summary>
    /// Linear scan that compares each row's sceneID, so its cost grows with the table size. It
    /// returns the first match in the table's enumeration order, or null when nothing matches.
    /// </summary>
    public RaidRef GetRaidRefByDungeonID(int _dungeonID)
    {
        foreach (var key in guildDungeonRefTable.Keys)
        {
            RaidRef temp = guildDungeonRefTable[key] as RaidRef;
            if (temp.sceneID == _dungeonID)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the same guildDungeonRefTable instance that the raid loader clears and refills.
    /// </summary>
    public FDictionary GetRaidRefTable()
    {
        return guildDungeonRefTable;
    }

    /// <summary>
    /// Loads the royalbox file into royalBoxRefTable keyed by row id.
    /// </summary>
    public void InitRoyalBoxRefTable()
    {
        pendings++;
        royalBoxRefTable.Clear();
        string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "royalbox" + extension;
        AssetMng.instance.LoadAsset<RoyalBoxRefTable>(path, delegate(RoyalBoxRefTable asset, EResult result) {
            pendings --;
            if(result == EResult.Success)
            {
                for(int i = 0; i < asset.infoList.Count; i ++)
                {
                    royalBoxRefTable[asset.infoList[i].id] = asset.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Silent lookup: an absent id yields null with no log.
    /// </summary>
    public RoyalBoxRef GetRoyalBoxRef(int _id)
    {
        if (royalBoxRefTable.ContainsKey(_id))
            return royalBoxRefTable[_id] as RoyalBoxRef;
        return null;
    }

	/// <summary>
	/// Read-only access to the live artifact table. Callers can still change its contents.
	/// </summary>
	public FDictionary ArtifactRefTable
	{
		get{return artifactRefTable;}
	}
	
	/// <summary>
	/// Loads the artifactForging file into artifactRefTable keyed by row id.
	/// </summary>
	public void InitArtifactRefTable()
	{
		pendings ++;
		artifactRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "artifactForging" + extension;
		AssetMng.instance.LoadAsset<ArtiFactForgRefTable>(path, delegate(ArtiFactForgRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					artifactRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public ArtiFactForgRef GetArtifactRef(int _id)
	{
		if(!artifactRefTable.ContainsKey(_id)){
			Debug.LogError("sceneRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return artifactRefTable[_id] as ArtiFactForgRef;
	}

	/// <summary>
	/// Exposes the live scene table that InitSceneRefTable refills.
	/// </summary>
	public FDictionary SceneRefTable
	{
		get{return sceneRefTable;}
	}
	
	/// <summary>
	/// Loads SceneConfig rows into sceneRefTable keyed by id.
	/// </summary>
	public void InitSceneRefTable()
	{
		pendings ++;
		sceneRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneConfig" + extension;
		AssetMng.instance.LoadAsset<SceneRefTable>(path, delegate(SceneRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					sceneRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SceneRef GetSceneRef(int _id)
	{
		if(!sceneRefTable.ContainsKey(_id)){
			Debug.LogError("sceneRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return sceneRefTable[_id] as SceneRef;
	}

	/// <summary>
	/// Loads SceneNPCConfig rows into sceneNPCRefTable keyed by id.
	/// </summary>
	public void InitSceneNPCRefTable()
	{
		pendings ++;
		sceneNPCRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneNPCConfig" + extension;
		AssetMng.instance.LoadAsset<SceneNPCRefTable>(path, delegate(SceneNPCRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					sceneNPCRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SceneNPCRef GetSceneNPCRef(int _id)
	{
		if(!sceneNPCRefTable.ContainsKey(_id)){
			Debug.LogError("sceneNPCRefTable 中找不到场景索引为" + _id +"的配置!");
			return null;
		}
		
		return sceneNPCRefTable[_id] as SceneNPCRef;
	}

	/// <summary>
	/// This is a property despite its method-style name, so callers read it without parentheses.
	/// </summary>
	public FDictionary GetSceneNPCRefTable
	{
		get{return sceneNPCRefTable;}
	}

	/// <summary>
	/// Loads SceneItem rows into sceneItemRefTable keyed by id.
	/// </summary>
	public void InitSceneItemRefTable()
	{
		pendings ++;
		sceneItemRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneItem" + extension;
		AssetMng.instance.LoadAsset<SceneItemRefTable>(path, delegate(SceneItemRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					sceneItemRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SceneItemRef GetSceneItemRef(int _id)
	{
		if(!sceneItemRefTable.ContainsKey(_id)){
			Debug.LogError("sceneItemRefTable 中找不到场景索引为" + _id +"的配置!");
			return null;
		}
		
		return sceneItemRefTable[_id] as SceneItemRef;
	}

	/// <summary>
	/// Loads SceneItemDisConfig rows into sceneItemDisRefTable keyed by id.
	/// </summary>
	public void InitSceneItemDisRefTable()
	{
		pendings ++;
		sceneItemDisRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneItemDisConfig" + extension;
		AssetMng.instance.LoadAsset<SceneItemDisRefTable>(path, delegate(SceneItemDisRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					sceneItemDisRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SceneItemDisRef GetSceneItemDisRef(int _id)
	{
		if(!sceneItemDisRefTable.ContainsKey(_id)){
			Debug.LogError("sceneItemDisRefTable 中找不到场景索引为" + _id +"的配置!");
			return null;
		}
		
		return sceneItemDisRefTable[_id] as SceneItemDisRef;
	}
	
	/// <summary>
	/// Builds two indexes from one file: skillMainRefTable by skillId, and skillProfRefTable, which
	/// groups rows into lists by skillRole.
	/// </summary>
	public void InitSkillMainRefTable()
	{
		pendings ++;
		skillMainRefTable.Clear();
		// The role lists are dropped here together with the main table. Without this, a reload
		// would append duplicate rows to lists kept from an earlier load.
		skillProfRefTable.Clear();

		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillMainConfig" + extension;
		AssetMng.instance.LoadAsset<SkillMainConfigRefTable>(path, delegate(SkillMainConfigRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				foreach(SkillMainConfigRef _ref in asset.infoList)
				{
					// A repeated skillId overwrites the main entry, but the row is still appended
					// to its role list, so the two indexes can disagree on count.
					skillMainRefTable[_ref.skillId] = _ref;

					// Creates a role's list the first time that role appears. For example, rows
					// (skill 1, role 2), (skill 3, role 2), (skill 4, role 1) give role 2 the list
					// [1, 3] and role 1 the list [4], in file order.
					if(!skillProfRefTable.ContainsKey(_ref.skillRole))
					{
						skillProfRefTable[_ref.skillRole] = new List<SkillMainConfigRef>();
					}

					List<SkillMainConfigRef> temp = skillProfRefTable[_ref.skillRole] as List<SkillMainConfigRef>;
					temp.Add(_ref);
				}
			}
		});
	}
	
	public SkillMainConfigRef GetSkillMainConfigRef(int _id)
	{
		if(!skillMainRefTable.ContainsKey(_id)){
			Debug.LogError("skillMainRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return skillMainRefTable[_id] as SkillMainConfigRef;
	}
	
	/// <summary>
	/// Returns the stored list itself, so changes the caller makes alter the shared index. An
	/// unknown role returns null without a log, not an empty list.
	/// </summary>
	public List<SkillMainConfigRef> GetProfSkillList(int _prof)
	{
		if(skillProfRefTable.ContainsKey(_prof))
		{
			return skillProfRefTable[_prof] as List<SkillMainConfigRef>;
		}

		return null;
	}
	
	/// <summary>
	/// Loads skillPerformanceConfig into skillPerformanceRefTable.
	/// </summary>
	public void InitSkillPerformanceRefTable()
	{
		pendings ++;
		skillPerformanceRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillPerformanceConfig" + extension;
		AssetMng.instance.LoadAsset<SkillPerformanceRefTable>(path, delegate(SkillPerformanceRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					// Keyed by skillId rather than a row id, so GetSkillPerformanceRef expects a
					// skill id.
					skillPerformanceRefTable[asset.infoList[i].skillId] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent skill id logs an error and returns null.
	/// </summary>
	public SkillPerformanceRef GetSkillPerformanceRef(int _id)
	{
		if(!skillPerformanceRefTable.ContainsKey(_id)){
			Debug.LogError("skillPerformanceRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return skillPerformanceRefTable[_id] as SkillPerformanceRef;
	}

	/// <summary>
	/// Fills two indexes: skillRuneRefTable by runeId and skillRuneRefDic by performanceID. Both
	/// are cleared first.
	/// </summary>
	public void InitSkillRuneRefTable()
	{
		pendings ++;
		skillRuneRefTable.Clear();
		skillRuneRefDic.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillRuneConfig" + extension;
		AssetMng.instance.LoadAsset<SkillRuneRefTable>(path, delegate(SkillRuneRefTable asset, EResult result)
		{
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					skillRuneRefTable[asset.infoList[i].runeId] = asset.infoList[i];

					// Both branches store the row under its performanceID, so when several runes
					// share one, the last row in the file is the one kept. For example, runes 10
					// and 11 with performance 7 leave 7 mapped to rune 11.
					if (!skillRuneRefDic.ContainsKey(asset.infoList[i].performanceID))
					{
						skillRuneRefDic.Add(asset.infoList[i].performanceID,asset.infoList[i]);
					}
					else
					{
						skillRuneRefDic[asset.infoList[i].performanceID] = asset.infoList[i];
					}
				}
			}
		});
	}

	/// <summary>
	/// Reads the performanceID index with no cast. An absent id logs an error and returns null.
	/// </summary>
	public SkillRuneRef GetSkillRuneRefAlongPerformanceID(int _performanceID)
	{
		if (!skillRuneRefDic.ContainsKey(_performanceID))
		{
			Debug.LogError("skillRuneRefDic 中找不到索引为" + _performanceID + "的配置!");
			return null;
		}

		return skillRuneRefDic[_performanceID];
	}

	/// <summary>
	/// Looks up by runeId. An absent id logs an error and returns null.
	/// </summary>
	public SkillRuneRef GetSkillRuneRef(int _id)
	{
		if(!skillRuneRefTable.ContainsKey(_id)){
			Debug.LogError("skillRuneRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return skillRuneRefTable[_id] as SkillRuneRef;
	}
	
	/// <summary>
	/// Builds a two-level table: the outer key is skillId and the inner FDictionary key is skillLv.
	/// For example, rows (101, lv 1), (101, lv 2), (102, lv 1) give 101 two levels and 102 one
	/// level.
	/// </summary>
	public void InitSkillMainLvRefTable()
	{
		pendings ++;
		skillMainLvRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillMainLvlConfig" + extension;
		AssetMng.instance.LoadAsset<SkillMainLvRefTable>(path, delegate(SkillMainLvRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				foreach(SkillMainLvRef _ref in asset.infoList)
				{
					// The inner dictionary is created the first time a skill appears. Later rows
					// for that skill add levels to it, and a repeated level overwrites the earlier
					// row.
					if(!skillMainLvRefTable.ContainsKey(_ref.skillId))
					{
						skillMainLvRefTable[_ref.skillId] = new FDictionary();
					}

					FDictionary temp = skillMainLvRefTable[_ref.skillId] as FDictionary;

					temp[_ref.skillLv] = _ref;
				}
			}
		});
	}
	
	/// <summary>
	/// Needs both keys. A missing skill id logs an error and returns null before the level is
	/// looked at.
	/// </summary>
	public SkillMainLvRef GetSkillMainLvRef(int _id, int _lv)
	{
		if(!skillMainLvRefTable.ContainsKey(_id)){
			Debug.LogError("skillMainLvRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		FDictionary temp = skillMainLvRefTable[_id] as FDictionary;

		// temp is null only when the stored value is not an FDictionary. Otherwise the result is
		// whatever the inner indexer gives for _lv, and the as cast turns a value of another type
		// into null.
		if(temp != null)
		{
			return temp[_lv] as SkillMainLvRef;
		}

		// Reached only when the outer value failed the FDictionary cast. Both keys are logged.
		Debug.LogError("skillLvDataRefTable 中找不到索引为" + _id + " , "+ _lv +"的配置!");

		return null;
	}

	/// <summary>
	/// Loads starLevelConfig into starLevelRefTable.
	/// </summary>
	public void InitStarLevelRefTable()
	{
		pendings ++;
		starLevelRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starLevelConfig" + extension;
		AssetMng.instance.LoadAsset<StarLevelRefTable>(path, delegate(StarLevelRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				foreach(StarLevelRef _ref in asset.infoList)
				{
					// Keyed by starNum, so GetStarLevelRef takes a star count, and rows sharing a
					// star count keep the last one.
					starLevelRefTable[_ref.starNum] = _ref;
				}
			}
		});
	}
	
	/// <summary>
	/// An absent star count logs an error and returns null.
	/// </summary>
	public StarLevelRef GetStarLevelRef(int _id)
	{
		if(!starLevelRefTable.ContainsKey(_id)){
			Debug.LogError("starLevelRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return starLevelRefTable[_id] as StarLevelRef;
	}

	/// <summary>
	/// Loads buffConfig rows into skillBuffRefTable keyed by id.
	/// </summary>
	public void InitSkillBuffRefTable()
	{
		pendings ++;
		skillBuffRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "buffConfig" + extension;
		AssetMng.instance.LoadAsset<SkillBuffRefTable>(path, delegate(SkillBuffRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					skillBuffRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SkillBuffRef GetSkillBuffRef(int _id)
	{
		if(!skillBuffRefTable.ContainsKey(_id)){
			Debug.LogError("SkillBuffRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return skillBuffRefTable[_id] as SkillBuffRef;
	}

	/// <summary>
	/// Same two-level shape as the skill level table: skillId, then skillLv. A repeated pair keeps
	/// the last row.
	/// </summary>
	public void InitSkillLvDataRefTable()
	{
		pendings ++;
		skillLvDataRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillLevelDataConfig" + extension;
		AssetMng.instance.LoadAsset<SkillLvDataRefTable>(path, delegate(SkillLvDataRefTable asset, EResult result)
		{
			pendings --;
			if(result == EResult.Success)
			{
				foreach(SkillLvDataRef _ref in asset.infoList)
				{
					if(!skillLvDataRefTable.ContainsKey(_ref.skillId))
					{
						skillLvDataRefTable[_ref.skillId] = new FDictionary();
					}

					FDictionary temp = skillLvDataRefTable[_ref.skillId] as FDictionary;

					temp[_ref.skillLv] = _ref;
				}
			}
		});
	}

	/// <summary>
	/// A missing skill logs an error and returns null. A present skill returns the inner indexer's
	/// value for _level, cast with as.
	/// </summary>
	public SkillLvDataRef GetSkillLvDataRef(int _skillID, int _level)
	{
		if(!skillLvDataRefTable.ContainsKey(_skillID)){
			Debug.LogError("skillLvDataRefTable 中找不到索引为" + _skillID + "的配置!");
			return null;
		}

		FDictionary temp = skillLvDataRefTable[_skillID] as FDictionary;

		if(temp != null)
		{
			return temp[_level] as SkillLvDataRef;
		}

		Debug.LogError("skillLvDataRefTable 中找不到索引为" + _skillID + " , "+ _level +"的配置!");
		
		return null;
	}

	/// <summary>
	/// Loads storeCells rows into storeCellRefTable keyed by id.
	/// </summary>
	public void InitStoreCellRefTable()
	{
		pendings ++;
		storeCellRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storeCells" + extension;
		AssetMng.instance.LoadAsset<StoreCellRefTable>(path, delegate(StoreCellRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					storeCellRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// Silent lookup: an absent id returns null without logging.
	/// </summary>
	public StoreCellRef GetStoreCellRef(int _id)
	{
		if(storeCellRefTable.ContainsKey(_id))
			return storeCellRefTable[_id] as StoreCellRef;
        return null;
    }

    /// <summary>
    /// Mall rows come from the storeConfig file as StoreRef entries keyed by id.
    /// </summary>
    public void InitMallRefTable()
    {
		pendings ++;
		mallRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storeConfig" + extension;
		AssetMng.instance.LoadAsset<StoreRefTable>(path, delegate(StoreRefTable asset, EResult result)
        {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					mallRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Silent lookup: an absent id returns null without logging.
	/// </summary>
	public StoreRef GetMallRef(int _id)
	{
		if(mallRefTable.ContainsKey(_id))
			return mallRefTable[_id] as StoreRef;

        return null;
	}

	/// <summary>
	/// Server message rows come from ErrorCodeConfig and are keyed by id, so lookups take the
	/// code's id.
	/// </summary>
	public void InitServerMSGRefTable()
	{
		pendings ++;
		serverMSGRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ErrorCodeConfig" + extension;
		AssetMng.instance.LoadAsset<ServerMSGRefTable>(path, delegate(ServerMSGRefTable asset, EResult result) {
			pendings --;
			if(result == EResult.Success)
			{
				for(int i = 0; i < asset.infoList.Count; i ++)
				{
					serverMSGRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public ServerMSGRef GetServerMSGRef(int _id)
	{
		if(!serverMSGRefTable.ContainsKey(_id)){
			Debug.LogError("ServerMSGRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return serverMSGRefTable[_id] as ServerMSGRef;
	}

	/// <summary>
	/// Loads signs rows into signsRefTable keyed by id. The daily-check getters below read this
	/// table.
	/// </summary>
	public void InitSignsRefTable()
	{
		pendings++;
		signsRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "signs" + extension;
		AssetMng.instance.LoadAsset<SignsRefTable>(path, delegate (SignsRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				for (int i = 0; i < asset.infoList.Count; i++)
				{
					signsRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Returns the live signsRefTable under its daily-check name.
	/// </summary>
	public FDictionary GetDailyCheckTable()
	{
		return signsRefTable;
	}

	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SignsRef GetDailyCheckRef(int _id)
	{
		if (!signsRefTable.ContainsKey(_id))
		{
			Debug.LogError("signsRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return signsRefTable[_id] as SignsRef;
	}

	/// <summary>
	/// Loads signsrewards rows into dailyCheckStageRefTable keyed by id.
	/// </summary>
	public void InitSignsRewardsRefTable()
	{
		pendings++;
		dailyCheckStageRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "signsrewards" + extension;
		AssetMng.instance.LoadAsset<SignsRewardsRefTable>(path, delegate (SignsRewardsRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				for (int i = 0; i < asset.infoList.Count; i++)
				{
					dailyCheckStageRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Returns the live stage-reward table.
	/// </summary>
	public FDictionary GetDailyCheckStageRewardTable()
	{
		return dailyCheckStageRefTable;
	}

	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SignsRewardsRef GetDailyCheckStageRewardRef(int _id)
	{
		if (!dailyCheckStageRefTable.ContainsKey(_id))
		{
			Debug.LogError("dailyCheckStageRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return dailyCheckStageRefTable[_id] as SignsRewardsRef;
	}

	/// <summary>
	/// Loads storyReward rows into storyRewardRefTable. The chapter getters read this table.
	/// </summary>
	public void InitStoryRewardRefTable()
	{
		pendings++;
		storyRewardRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storyReward" + extension;
		AssetMng.instance.LoadAsset<StoryRewardRefTable>(path, delegate (StoryRewardRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				for (int i = 0; i < asset.infoList.Count; i++)
				{
					storyRewardRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Silent lookup: an absent chapter id returns null without logging.
	/// </summary>
	public StoryRewardRef GetChapterRef(int _id)
	{
		if (storyRewardRefTable.ContainsKey(_id))
		{
			StoryRewardRef _ref = storyRewardRefTable[_id] as StoryRewardRef;
			return _ref;
		}

		return null;
	}

	/// <summary>
	/// Counts distinct ids, because duplicates overwrite each other. The count is 0 until the load
	/// callback has succeeded.
	/// </summary>
	public int GetChapterRefTableCount()
	{
		return storyRewardRefTable.Count;
	}

	/// <summary>
	/// Loads sysOpen rows into sysOpenRefTable keyed by id. The scans below walk every value of
	/// this table.
	/// </summary>
	public void InitSysOpenRefTable()
	{
		pendings++;
		sysOpenRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sysOpen" + extension;
		AssetMng.instance.LoadAsset<SysOpenRefTable>(path, delegate (SysOpenRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				foreach (SysOpenRef @ref in asset.infoList)
				{
					sysOpenRefTable[@ref.id] = @ref;
				}
			}
		});
	}
	
	/// <summary>
	/// Looks up by row id, not by sysId. An absent id logs an error and returns null.
	/// </summary>
	public SysOpenRef GetSysOpenRef(int _id)
	{
		if(!sysOpenRefTable.ContainsKey(_id))
		{
			Debug.LogError("sysOpenRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return sysOpenRefTable[_id] as SysOpenRef;
	}

	/// <summary>
	/// Keeps scanning after a match, so when several rows share sysID, the last one enumerated is
	/// returned. It returns null when none match.
	/// </summary>
	public SysOpenRef GetSysOpenRefBySysID(int sysID)
	{
		SysOpenRef _ref = null;

		foreach (var value in sysOpenRefTable.Values)
		{
			if ((value as SysOpenRef).sysId == sysID)
			{
				_ref = value as SysOpenRef;
			}
		}

		return _ref;
	}

	/// <summary>
	/// Builds a new list on each call, in the table's enumeration order, so changing the list does
	/// not touch the table.
	/// </summary>
	public List<SysOpenRef> SysOpenList()
	{
		List<SysOpenRef> list = new List<SysOpenRef>();
		foreach (var value in sysOpenRefTable.Values)
		{
			list.Add(value as SysOpenRef);
		}
		return list;
	}

	/// <summary>
	/// Collects the step of each entry whose openTask equals _taskStep, in enumeration order. It
	/// returns an empty list, never null, when none match.
	/// </summary>
	public List<int> GetTaskOpenSystemType(int _taskStep)
	{
		List<int> retList = new List<int>();
		foreach (var value in sysOpenRefTable.Values)
		{
			SysOpenRef _ref = value as SysOpenRef;
			if (_ref.openTask == _taskStep)
			{
				retList.Add(_ref.step);
			}
		}
		return retList;
	}

	/// <summary>
	/// Loads suitConfig rows into suitRefTable keyed by id.
	/// </summary>
	public void InitSuitRefTable()
	{
		pendings++;
		suitRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "suitConfig" + extension;
		AssetMng.instance.LoadAsset<SuitConfigRefTable>(path, delegate (SuitConfigRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				foreach (SuitConfigRef @ref in asset.infoList)
				{
					suitRefTable[@ref.id] = @ref;
				}
			}
		});
	}

	/// <summary>
	/// An absent id logs an error and returns null.
	/// </summary>
	public SuitConfigRef GetSuitRef(int _id)
	{
		if (!suitRefTable.ContainsKey(_id))
		{
			Debug.LogError("suitRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return suitRefTable[_id] as SuitConfigRef;
	}

	/// <summary>
	/// Loads soulLinkConfig rows into soulLinkRefTable keyed by id.
	/// </summary>
	public void InitSoulLinkRefTable()
	{
		pendings++;
		soulLinkRefTable.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "soulLinkConfig" + extension;
		AssetMng.instance.LoadAsset<SoulLinkRefTable>(path, delegate (SoulLinkRefTable asset, EResult result)
		{
			pendings--;
			if (result == EResult.Success)
			{
				for (int i = 0; i < asset.infoList.Count; i++)
				{
					soulLinkRefTable[asset.infoList[i].id] = asset.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// Silent lookup: an absent id returns null without logging.
	/// </summary>
	public SoulLinkRef GetSoulLinkRef(int _id)
	{
		if (soulLinkRefTable.ContainsKey(_id))
		{
			return soulLinkRefTable[_id] as SoulLinkRef;
		}
		return null;
	}

	/// <summary>
	/// Returns the live soul link table.
	/// </summary>
	public FDictionary GetSoulLinkRefTable()
	{
		return soulLinkRefTable;
	}

	/// <summary>
	/// Fills a table keyed by starNum and a flat list holding every row, duplicates included. Both
	/// are cleared first so a reload does not grow the list.
	/// </summary>
	public void InitStarPropertyRefTable()
	{
		pendings++;
		starPropertyRefTable.Clear();
		starPropertyRefList.Clear();
		string path = AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "starProperty" + extension;
		AssetMng.instance.LoadAsset<StarPropertyRefTable>(path, delegate(StarPropertyRefTable asset, EResult result){
			pendings--;
			if (result == EResult.Success)
			{
				for (int i = 0; i < asset.infoList.Count; i++)
				{
					starPropertyRefTable[asset.infoList[i].starNum] = asset.infoList[i];
					starPropertyRefList.Add(asset.infoList[i]);
				}
			}
		});
		// Sorts with SortRef right after LoadAsset returns. Whether the list holds rows at that
		// moment depends on whether the load callback has already run.
		starPropertyRefList.Sort(SortRef);
	}

	/// <summary>
	/// Unlike the early-return getters, this checks for presence first and logs only on the
	/// fall-through path before returning null.
	/// </summary>
	public StarPropertyRef GetStarPropertyRef(int _star)
	{
		if (starPropertyRefTable.ContainsKey(_star))
		{
			return starPropertyRefTable[_star] as StarPropertyRef;
		}
		Debug.LogError("starPropertyRefTable 中找不到索引为" + _star + "的配置!");
		return null;
	}
}
