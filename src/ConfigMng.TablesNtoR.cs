/*
 * Loads a series of configuration tables from files under the persistent-data Config folder into
 * keyed FDictionary fields, and answers lookups from those tables. Every Init method follows the
 * same pattern: it increments pendings, clears its table and requests the file through
 * AssetMng.instance.LoadAsset. In the callback it decrements pendings and, only on
 * EResult.Succeed, copies each row into the table under a key taken from that row. pendings
 * therefore returns to its earlier value once every requested load has answered, successful or
 * not, and a failed load leaves its table empty. The Get methods only give useful answers after
 * the matching Init callback has run; before that they return null, zero or a fallback value.
 */
using System;
using LitJson;
using UnityEngine;

public partial class ConfigMng
{
    /// <summary>
    /// Loads EnternameConfig rows keyed by id. pendings is raised before LoadAsset is called, so a
    /// callback that runs immediately still decrements a count that has already been raised, and
    /// the count stays balanced.
    /// </summary>
    public void InitNameRefTable()
    {
        pendings++;

        // Clearing first means a reload or a failed load drops all earlier entries instead of
        // mixing old rows with new ones.
        nameRefTable.Clear();
        AssetMng.instance.LoadAsset<EnterNameRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EnternameConfig" + extension,
            (e, s) =>
            {
                // Decremented before the status check, so a failed load still counts as finished
                // and does not leave pendings raised.
                pendings--;
                if (s == EResult.Succeed)
                {
                    foreach (EnterNameRef refe in e.infoList)
                    {
                        // Uses indexer assignment rather than Add. If two rows share an id, the
                        // later row replaces the earlier one instead of throwing.
                        nameRefTable[refe.id] = refe;
                    }
                }
            });;
    }
    /// <summary>
    /// Logs an error and returns null for an absent id. The as cast also yields null if the stored
    /// object is not an EnterNameRef.
    /// </summary>
    public EnterNameRef GetNameRef(int _id)
    {
        if (!nameRefTable.ContainsKey(_id))
        {
            Debug.LogError("nameRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = nameRefTable[_id] as EnterNameRef;
        return refe;
    }

    /// <summary>
    /// Same load pattern for the onlineReward file, keyed by each row's id.
    /// </summary>
    public void InitOnlineRewardRefTable()
    {
        pendings++;

        onlineRefTable.Clear();
        AssetMng.instance.LoadAsset<OnlineRewardRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "onlineReward" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        onlineRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Missing ids are logged and return null. Callers must check for null before using the result.
    /// </summary>
    public OnlineRewardRef GetOnlineRef(int _id)
    {
        if (!onlineRefTable.ContainsKey(_id))
        {
            Debug.LogError("onlineRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = onlineRefTable[_id] as OnlineRewardRef;
        return refe;
    }

    /// <summary>
    /// Gives callers the table that InitOnlineRewardRefTable fills. It is empty until that load
    /// succeeds and is cleared again on each reload.
    /// </summary>
    public FDictionary GetOnlineRewardTable()
    {
        return onlineRefTable;
    }

    /// <summary>
    /// Loads PlayerCharConfig rows into playerConfigRefTable keyed by id; a later row with a
    /// duplicate id replaces the earlier one.
    /// </summary>
    public void InitPlayerConfigRefTable()
    {
        //playerConfigRefTable
        pendings++;

        playerConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<PlayerConfigRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PlayerCharConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        playerConfigRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Null on a missing id, after an error log naming the table.
    /// </summary>
    public PlayerConfig GetPlayerConfig(int _id)
    {
        if (!playerConfigRefTable.ContainsKey(_id))
        {
            Debug.LogError("PlayerConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = playerConfigRefTable[_id] as PlayerConfig;
        return refe;
    }

    /// <summary>
    /// Rows are keyed by their level field, not by an id, so GetPlayerExpRef takes a level as its
    /// argument.
    /// </summary>
    public void InitPlayerExpRefTable()
    {
        //playerExpRefTable
        pendings++;

        playerExpRefTable.Clear();
        AssetMng.instance.LoadAsset<PlayerExpRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "playerExpConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        playerExpRefTable[e.infoList[i].level] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// _Lv must match a level present in playerExpConfig. Gaps in the file's levels return null
    /// with an error log.
    /// </summary>
    public PlayerExpRef GetPlayerExpRef(int _Lv)
    {
        if (!playerExpRefTable.ContainsKey(_Lv))
        {
            Debug.LogError("PlayerExpRefTable 中找不到索引为" + _Lv + "的配置!");
            return null;
        }
        var refe = playerExpRefTable[_Lv] as PlayerExpRef;
        return refe;
    }
    /// <summary>
    /// Counts the distinct levels loaded. Rows with a repeated level collapse into one entry, so
    /// this can be lower than the number of rows in the file, and it is 0 before loading or after a
    /// failed load.
    /// </summary>
    public int GetPlayerExpRefTableCount()
    {
        return playerExpRefTable.Count;
    }

    /// <summary>
    /// Loads PopoConfig rows into bubbleRefTable keyed by id.
    /// </summary>
    public void InitBubbleRefTable()
    {
        pendings++;

        bubbleRefTable.Clear();
        AssetMng.instance.LoadAsset<BubbleRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PopoConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        bubbleRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    public BubbleRef GetBubbleRef(int _id)
    {
        if (!bubbleRefTable.ContainsKey(_id))
        {
            Debug.LogError("bubbleRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = bubbleRefTable[_id] as BubbleRef;
        return refe;
    }

    /// <summary>
    /// Loads petConfig rows into petRefTable keyed by id. GetPetRef and GetPetRefByItemId read this
    /// table.
    /// </summary>
    public void InitPetRefTable()
    {
        pendings++;

        petRefTable.Clear();
        AssetMng.instance.LoadAsset<PetRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        petRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// Unlike the getters that log, this returns null silently for an unknown id.
    /// </summary>
    public PetRef GetPetRef(int _id)
    {
        if(petRefTable.ContainsKey(_id))
        {
            var refe = petRefTable[_id] as PetRef;
            return refe;
        }
        return null;
    }
    /// <summary>
    /// Scans every pet entry and returns the first whose petItemId equals _itemId, in the table's
    /// key enumeration order. It returns null when nothing matches or the table is not loaded yet.
    /// The cost grows with the table size, unlike the keyed lookups.
    /// </summary>
    public PetRef GetPetRefByItemId(int _itemId)
    {
        foreach (int i in petRefTable.Keys)
        {
            var refe = petRefTable[i] as PetRef;
            if (refe.petItemId == _itemId)
            {
                return refe;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the pet table filled by InitPetRefTable; empty before the load succeeds.
    /// </summary>
    public FDictionary GetPetRefTabel()
    {
        return petRefTable;
    }

    /// <summary>
    /// Loads skillBook rows into petSkill keyed by id. The table is cleared first, so a failed
    /// reload leaves it empty.
    /// </summary>
    public void InitPetSkillRefTable()
    {
        pendings++;

        petSkill.Clear();
        AssetMng.instance.LoadAsset<skillBookRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "skillBook" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        petSkill[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// Returns null silently when the id is absent or the stored object is not a skillBookRef.
    /// </summary>
    public skillBookRef GetPetSkillRef(int id)
    {
        if (petSkill.ContainsKey(id))
        {
            var refe = petSkill[id] as skillBookRef;
            return refe;
        }
        return null;
    }


    public FDictionary GetPetSkillTabel()
    {
        return petSkill;
    }

    /// <summary>
    /// Loads petCollect rows into petCollect keyed by id.
    /// </summary>
    public void InitPetCollectRefTable()
    {
        pendings++;

        petCollect.Clear();
        AssetMng.instance.LoadAsset<PetCollectRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "petCollect" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        petCollect[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Silent null for unknown ids, like GetPetRef.
    /// </summary>
    public PetCollectRef GetPetCollectRef(int id)
    {
        if (petCollect.ContainsKey(id))
        {
            var refe = petCollect[id] as PetCollectRef;
            return refe;
        }
        return null;
    }

    public FDictionary GetPetCollectTabel()
    {
        return petCollect;
    }

    /// <summary>
    /// Builds two indexes over the same paraConfig rows: paraRefTable by numeric id and
    /// paraDesRefTable by the des string. Both are cleared together and filled in one loop, so they
    /// reflect the same load.
    /// </summary>
    public void InitParaRefTable()
    {
        pendings++;

        paraRefTable.Clear();
        paraDesRefTable.Clear();
        AssetMng.instance.LoadAsset<ParaConfigRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "paraConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        paraRefTable[e.infoList[i].id] = e.infoList[i];
                        // A des string repeated across rows keeps only the last such row in the
                        // string index, while the id index still holds each row under its own id.
                        paraDesRefTable[e.infoList[i].des] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Silent null lookup by numeric parameter id.
    /// </summary>
    public ParaConfigRef GetParaRef(int _id)
    {
        if (paraRefTable.ContainsKey(_id))
        {
            var refe = paraRefTable[_id] as ParaConfigRef;
            return refe;
        }
        return null;
    }
    /// <summary>
    /// Casts the enum to its integer value, so a GameParaType member resolves only when that value
    /// equals a row id in paraConfig.
    /// </summary>
    public ParaConfigRef GetParaRef(GameParaType _type)
    {
        return GetParaRef((int)_type);
    }
    /// <summary>
    /// Looks a parameter up by its des text instead of its id. Returns null silently when no row
    /// carried that text.
    /// </summary>
    public ParaConfigRef GetParaDesRef(string _string)
    {
        if (paraDesRefTable.ContainsKey(_string))
        {
            var refe = paraDesRefTable[_string] as ParaConfigRef;
            return refe;
        }
        return null;
    }

    /// <summary>
    /// Loads passiveSkillConfig rows into passiveSkillRefTable keyed by id.
    /// </summary>
    public void InitPassiveSkillRefTable()
    {
        pendings++;

        passiveSkillRefTable.Clear();
        AssetMng.instance.LoadAsset<PassiveSkillRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "passiveSkillConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        passiveSkillRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    public PassiveSkillRef GetPassiveSkillRef(int _id)
    {
        if (!passiveSkillRefTable.ContainsKey(_id))
        {
            Debug.LogError("passiveSkillRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = passiveSkillRefTable[_id] as PassiveSkillRef;
        return refe;
    }

    /// <summary>
    /// Rows are keyed by their peakLevel field, so GetPeakLvRef takes a peak level rather than an
    /// id.
    /// </summary>
    public void InitPeakLvRefTable()
    {
        pendings++;

        peakLvRefTable.Clear();
        AssetMng.instance.LoadAsset<PeakLevelRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "peakLevel" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        peakLvRefTable[e.infoList[i].peakLevel] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Null with an error log when no row had this peak level.
    /// </summary>
    public PeakLevelRef GetPeakLvRef(int _lv)
    {
        if (!peakLvRefTable.ContainsKey(_lv))
        {
            Debug.LogError("peakLvRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
        }
        var refe = peakLvRefTable[_lv] as PeakLevelRef;
        return refe;
    }


    /// <summary>
    /// Loads PostWeekReward rows into postWeekRewardRefTable keyed by id.
    /// </summary>
    public void InitPostWeekRewardRefTable()
    {
        pendings++;

        postWeekRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<PostWeekRewardRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "PostWeekReward" + extension,
            (e, s) =>
            {
                pendings --;
                if (s==EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        postWeekRewardRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    public PostWeekRewardRef GetPostWeekRewardRef(int _id)
    {
        if (!postWeekRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("postWeekRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = postWeekRewardRefTable[_id] as PostWeekRewardRef;
        return refe;
    }
    /// <summary>
    /// Returns the fixed value 300. It does not read postWeekRewardRefTable, so the result does not
    /// depend on how many rows were loaded.
    /// </summary>
    public int GetMaxPostWeekCount()
    {
        int postCount = 300;
        return postCount;
    }

    /// <summary>
    /// Loads FurnConfig rows into powerFurnRefTable keyed by id; only the whole table is exposed,
    /// through GetPowerFurnRefTable.
    /// </summary>
    public void InitPowerFurnRefTable()
    {
        pendings++;

        powerFurnRefTable.Clear();
        AssetMng.instance.LoadAsset<PowerFurnRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FurnConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        powerFurnRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// Returns the furniture table filled by InitPowerFurnRefTable; empty until that load succeeds.
    /// </summary>
    public FDictionary GetPowerFurnRefTable()
    {
        return powerFurnRefTable;
    }

    /// <summary>
    /// The callback files each LevelConfig row's step list under its furn value in
    /// powerFurnLevelRefDic through InitPowerFurnLevelRefDic, rather than filling
    /// powerFurnLevelRefTable.
    /// </summary>
    public void InitPowerFurnLevelRefTable()
    {
        pendings++;

        powerFurnLevelRefTable.Clear();
        AssetMng.instance.LoadAsset<PowerFurnLevelRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "LevelConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        InitPowerFurnLevelRefDic(e.infoList[i].furn,e.infoList[i]);
                    }
                }
            });
    }
    /// <summary>
    /// Stores the row's stepList for furn _id, replacing any list stored earlier for the same furn,
    /// so when several rows share a furn only the last row's steps remain. The stored list is then
    /// sorted by ascending level with SortPowerFurnLevelStepRef.
    /// </summary>
    protected void InitPowerFurnLevelRefDic(int _id,PowerFurnLevelRef _ref)
    {
        if(!powerFurnLevelRefDic.ContainsKey(_id))
        {
            powerFurnLevelRefDic.Add(_id, _ref.stepList);
        }
        else
        {
           powerFurnLevelRefDic[_id] = _ref.stepList;
        }
        powerFurnLevelRefDic[_id].Sort(SortPowerFurnLevelStepRef);
    }
    /// <summary>
    /// A comparison for ascending level order. Only the sign of the result matters, so
    /// Int32.MinValue and Int32.MaxValue act as -1 and +1. For example, levels 3 and 1 give
    /// Int32.MaxValue, which places 3 after 1, and equal levels give 0. Returning fixed values
    /// instead of _e1.level - _e2.level means the result cannot overflow.
    /// </summary>
    protected int SortPowerFurnLevelStepRef(PowerFurnLevelStepRef _e1,PowerFurnLevelStepRef _e2)
    {
        if(_e1.level < _e2.level)
        {
            return Int32.MinValue;
        }
        else
        {
            return _e1.level == _e2.level ? 0 : Int32.MaxValue;
        }
    }
    /// <summary>
    /// Each row runs InitData before it is stored, so lookups see prepared data. Rows are keyed by
    /// camp1, so a camp that appears in several rows keeps only the last one.
    /// </summary>
    public void InitRelationRefTable()
    {
        pendings++;

        relationRefTable.Clear();
        AssetMng.instance.LoadAsset<RelationRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "RelationConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        e.infoList[i].InitData();
                        relationRefTable[e.infoList[i].camp1] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// A two-step lookup: first the RelationRef for the caller's own camp, then GetCompareRelation
    /// for the scene type and target camp. Returns null when the self camp is unknown or the stored
    /// object is not a RelationRef.
    /// </summary>
    public RelationCompareRef GetRelationRef(int _selfCamp, int _targetCamp,SceneType _sceneType)
    {
        if (!relationRefTable.ContainsKey(_selfCamp))
        {

            return null;
        }
        var refe = relationRefTable[_selfCamp] as RelationRef;
        if (refe == null) return null;
        return refe.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);
    }
    /// <summary>
    /// Each failed step maps to a different RelationType. An unknown self camp gives NO_ATTAK, a
    /// stored object that is not a RelationRef gives NOAUTOMATEDATTACKS, and no matching comparison
    /// gives RedTeam. Otherwise the comparison's own relation is returned.
    /// </summary>
    public RelationType GetRelationType(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if (!relationRefTable.ContainsKey(_selfCamp))
        {
            
            return RelationType.NO_ATTAK;
        }
        var refe = relationRefTable[_selfCamp] as RelationRef;
        if (refe == null) return RelationType.NOAUTOMATEDATTACKS;
		var rele = refe.GetCompareRelation (_sceneType, _selfCamp, _targetCamp);
        return  rele == null ? RelationType.RedTeam :rele.relation;
    }
    /// <summary>
    /// Fallback colours by step: an unknown self camp gives yellow, a non-RelationRef entry gives
    /// red and no matching comparison gives yellow. Otherwise the comparison's color is returned.
    /// </summary>
    public Color GetRelationColor(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if (!relationRefTable.ContainsKey(_selfCamp))
        {

            return Color.yellow;
        }
        var refe = relationRefTable[_selfCamp] as RelationRef;
        if (refe == null) return Color.red;
        var rele = refe.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);
        return rele == null ? Color.yellow : rele.color;
    }
    /// <summary>
    /// Returns black for every failed step and the comparison's colSide otherwise, so callers
    /// always receive a usable outline colour.
    /// </summary>
    public Color GetRelationStrokeColor(int _selfCamp, int _targetCamp, SceneType _sceneType)
    {
        if (!relationRefTable.ContainsKey(_selfCamp))
        {

            return Color.black;
        }
        var refe = relationRefTable[_selfCamp] as RelationRef;
        if (refe == null) return Color.black;
        var rele = refe.GetCompareRelation(_sceneType, _selfCamp, _targetCamp);
        return rele == null ? Color.black : rele.colSide;
    }

    /// <summary>
    /// Loads rankElement rows into rankElementRefTable keyed by id.
    /// </summary>
    public void InitRankElementRefTable()
    {
        pendings++;

        rankElementRefTable.Clear();
        AssetMng.instance.LoadAsset<RankElementRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rankElement" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rankElementRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Reports a missing id through GameSys.LogError rather than Debug.LogError like the other
    /// getters, then returns null.
    /// </summary>
    public RankElementRef GetRankElementRef(int _id)
    {
        if (!rankElementRefTable.ContainsKey(_id))
        {
            GameSys.LogError("rankElementRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = rankElementRefTable[_id] as RankElementRef;
        return refe;
    }
    /// <summary>
    /// Returns the rank element table as filled by InitRankElementRefTable.
    /// </summary>
    public FDictionary GetRankElementRefTable()
    {
        return rankElementRefTable;
    }

    /// <summary>
    /// Loads relicConfig rows into relicRefTable keyed by id.
    /// </summary>
    public void InitRelicRefTable()
    {
        pendings++;

        relicRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        relicRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    public RelicRef GetRelicRef(int _id)
    {
        if (!relicRefTable.ContainsKey(_id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = relicRefTable[_id] as RelicRef;
        return refe;
    }

    /// <summary>
    /// Loads relicRecovered rows into relicRecoveredRefTable keyed by id; GetRecoveredRef reads it.
    /// </summary>
    public void InitRelicRecoveredRef()
    {
        pendings++;

        relicRecoveredRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicRecoveredRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecovered" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        relicRecoveredRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Null with an error log for an id absent from relicRecoveredRefTable.
    /// </summary>
    public RelicRecoveredRef GetRecoveredRef(int id)
    {
        if (!relicRecoveredRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        var refe = relicRecoveredRefTable[id] as RelicRecoveredRef;
        return refe;
    }

    /// <summary>
    /// Fills rubbishSwrodRefTable from the glorySword file, keyed by each row's level. The id
    /// argument of GetRubbishSwordRef is therefore a level.
    /// </summary>
    public void InitRubbishSwordRef()
    {
        pendings++;

        rubbishSwrodRefTable.Clear();
        AssetMng.instance.LoadAsset<GlorySwordTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "glorySword" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rubbishSwrodRefTable[e.infoList[i].level] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Looks up a GlorySword by level; null with an error log when that level was not loaded.
    /// </summary>
    public GlorySword GetRubbishSwordRef(int id)
    {
        if (!rubbishSwrodRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        var refe = rubbishSwrodRefTable[id] as GlorySword;
        return refe;
    }
    /// <summary>
    /// Number of distinct levels loaded from glorySword; 0 before loading or after a failed load.
    /// </summary>
    public int GetCountOfRubbish()
    {
        return rubbishSwrodRefTable.Count;
    }

    /// <summary>
    /// Loads relicRecoverlv rows into relicRecoverLvRefTable.
    /// </summary>
    public void InitRelicRecoveredLvRef()
    {
        pendings++;

        relicRecoverLvRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicRecoverLvRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicRecoverlv" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        // Keys are row positions, not row fields. The first row gets key 1, so
                        // three rows become keys 1, 2 and 3 in file order. GetRecoverLvRef
                        // therefore takes a 1-based row index, and no row is overwritten by
                        // another.
                        relicRecoverLvRefTable[i + 1] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// id is a 1-based position in the relicRecoverlv file; 0 or anything past the row count
    /// returns null with an error log.
    /// </summary>
    public RelicRecoverLvRef GetRecoverLvRef(int id)
    {
        if (!relicRecoverLvRefTable.ContainsKey(id))
        {
            Debug.LogError("relicRecoverlv 中找不到索引为" + id + "的配置!");
            return null;
        }
        var refe = relicRecoverLvRefTable[id] as RelicRecoverLvRef;
        return refe;
    }

    /// <summary>
    /// Fills relicItemNumRefTable from relicItemNumConfig, keyed by each row's level.
    /// </summary>
    public void InitRelicExpRefTable()
    {
        pendings++;

        relicItemNumRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicExpRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicItemNumConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        relicItemNumRefTable[e.infoList[i].level] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Takes a level; null with an error log when that level is absent.
    /// </summary>
    public RelicExpRef GetRelicItemNumRef(int _lv)
    {
        if (!relicItemNumRefTable.ContainsKey(_lv))
        {
            Debug.LogError("relicItemNumRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
        }
        var refe = relicItemNumRefTable[_lv] as RelicExpRef;
        return refe;
    }

    /// <summary>
    /// Each row runs InitData before it is stored, then is keyed by relicId. A relic listed in
    /// several rows keeps only the last one.
    /// </summary>
    public void InitRelicLevelSkillRefTable()
    {
        pendings++;

        relicLevelSkillRefTable.Clear();
        AssetMng.instance.LoadAsset<RelicLevelSkillRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "relicLevelSkill" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        e.infoList[i].InitData();
                        relicLevelSkillRefTable[e.infoList[i].relicId] = e.infoList[i];
                    }
                }
            });
    }
    /// <summary>
    /// Returns the whole per-relic entry; use GetRelicLevelSkillRefTable for a single level.
    /// </summary>
    public RelicLevelSkillRef GetRelicLevelSkillRef(int _relicID)
    {
        if (!relicLevelSkillRefTable.ContainsKey(_relicID))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
        }
        var refe = relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
        return refe;
    }
    /// <summary>
    /// Resolves the relic entry, then passes the level lookup to GetRelicLevelSkillStepRef. A
    /// missing relic logs an error and returns null. A stored object that is not a
    /// RelicLevelSkillRef logs a plain message and also returns null.
    /// </summary>
    public RelicLevelSkillStepRef GetRelicLevelSkillRefTable(int _relicID, int _level)
    {
        if (!relicLevelSkillRefTable.ContainsKey(_relicID))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _relicID + "的配置!");
            return null;
        }
        var refe = relicLevelSkillRefTable[_relicID] as RelicLevelSkillRef;
        if (refe != null)
        {
            return refe.GetRelicLevelSkillStepRef(_level);
        }
        Debug.Log("null  ??? ");
        return null;
    }
    /// <summary>
    /// Returns the number of steps in the relic's stepList. Returns 0 when the relic is absent or
    /// not a RelicLevelSkillRef, so callers can loop over the steps without checking for null.
    /// </summary>
    public int GetRelicLevelSkillCount(int _id)
    {
        if (!relicLevelSkillRefTable.ContainsKey(_id))
        {
            Debug.LogError("relicLevelSkillRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }
        var refe = relicLevelSkillRefTable[_id] as RelicLevelSkillRef;
        if (refe != null)
        {
            return refe.stepList.Count;
        }
        return 0;
    }
    /// <summary>
    /// Loads ChargeConfig rows into rechargeRefTable keyed by id.
    /// </summary>
    public void InitRechargeRefTable()
    {
        pendings++;

        rechargeRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ChargeConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rechargeRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }
    public ChargeRef GetChargeRef(int _id)
    {
        if (!rechargeRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = rechargeRefTable[_id] as ChargeRef;
        return refe;
    }

    /// <summary>
    /// Returns the recharge table filled by InitRechargeRefTable.
    /// </summary>
    public FDictionary GetRechargeRefTable() {
        return rechargeRefTable;
    }

    /// <summary>
    /// Loads VIPexp rows keyed by their level field, so the _id argument of GetVipRef is a VIP
    /// level.
    /// </summary>
    public void InitVipRefTable()
    {
        pendings++;

        vipRefTable.Clear();
        AssetMng.instance.LoadAsset<VIPexpRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "VIPexp" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        vipRefTable[e.infoList[i].level] = e.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// Null with an error log when the VIP level was not loaded.
    /// </summary>
    public VIPexpRef GetVipRef(int _id)
    {
        if (!vipRefTable.ContainsKey(_id))
        {
            Debug.LogError("vipRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = vipRefTable[_id] as VIPexpRef;
        return refe;
    }

    public FDictionary GetVipRefTable() {
        return vipRefTable;
    }

    /// <summary>
    /// Loads chargeLoginRewardConfig rows into rechargeLoginRefTable keyed by id.
    /// </summary>
    public void InitRechargeLoginRefTable()
    {
        pendings++;

        rechargeLoginRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeLoginRedRewardRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "chargeLoginRewardConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rechargeLoginRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

    public ChargeLoginRedRewardRef GetChargeLoginRef(int _id)
    {
        if (!rechargeLoginRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeLoginRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = rechargeLoginRefTable[_id] as ChargeLoginRedRewardRef;
        return refe;
    }

    public FDictionary GetRechargeLoginRefTable() {
        return rechargeLoginRefTable;
    }

    /// <summary>
    /// Loads chargeLevelRewardConfig rows into rechargeGrowRefTable keyed by id.
    /// </summary>
    public void InitRechargeGrowRefTable()
    {
        pendings++;

        rechargeGrowRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeGrowRewardRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "chargeLevelRewardConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rechargeGrowRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

    public ChargeGrowRewardRef GetChargeGrowRef(int _id)
    {
        if (!rechargeGrowRefTable.ContainsKey(_id))
        {
            Debug.LogError("rechargeGrowRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        var refe = rechargeGrowRefTable[_id] as ChargeGrowRewardRef;
        return refe;
    }

    public FDictionary GetRechargeGrowRefTable() {
        return rechargeGrowRefTable;
    }

    /// <summary>
    /// Same pattern for chargeFirstConfig: rows go into rechargeFirstRefTable keyed by id, and the
    /// table is empty after a failed load.
    /// </summary>
    public void InitRechargeFirstRefTable()
    {
        pendings++;

        rechargeFirstRefTable.Clear();
        AssetMng.instance.LoadAsset<ChargeFirstRefTable>(
            AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "chargeFirstConfig" + extension,
            (e, s) =>
            {
                pendings--;
                if (s == EResult.Succeed)
                {
                    for (int i = 0; i < e.infoList.Count; i++)
                    {
                        rechargeFirstRefTable[e.infoList[i].id] = e.infoList[i];
                    }
                }
            });
    }

}
