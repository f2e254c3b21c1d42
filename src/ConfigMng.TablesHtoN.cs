/*
 * Loads configuration tables from config files in the persistent-data Config/ folder into keyed
 * dictionaries on ConfigMng, and answers lookups over them. Each Init method raises the shared
 * pendings counter, clears its dictionaries and asks AssetMng to load a table asset. Its callback
 * lowers pendings whether or not the load succeeded and, only on success, stores the rows; in the
 * plain keyed tables a repeated key keeps the last row. Some loaders also build grouped indexes,
 * by scene, by grow value or by skill main id, and sort the grouped lists by level or class. Get
 * methods read these dictionaries: many log an error and return null for a missing key, others
 * return null silently, and a few scan every entry. A table has no data until its Init callback
 * has run, because Init empties it first.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ConfigMng
{

    #region Hero topic
    /// <summary>
    /// 初始化英雄基础字典
    /// </summary>
    public void InitHeroMasteryGrowRefTable()
    {

        // Counts this load as outstanding on the shared pendings counter. The callback below
        // decrements it exactly once, so each Init call adds one and removes one when the asset
        // answers.
        ++this.pendings;
        // Emptied before the load starts. Lookups made before the callback runs find nothing and
        // log errors, and rows from an earlier load do not survive a reload.
        this.heroMasteryGrowRefTable.Clear();
        // The path is the persistent-data Config/ folder, then the table's file name, then the
        // shared extension field; every loader in this class builds its path the same way.
        AssetMng.instance.LoadAsset<HeroMasteryGrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MasteryGrow" + extension, delegate (HeroMasteryGrowRefTable x, EResult y)
        {
            // Decremented before the result is checked, so a failed load still gives back its
            // pending count even though no rows are stored.
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so every row reachable
                    // through the table has already been prepared when a lookup returns it.
                    x.infoList[i].InitData();
                    // Indexer assignment rather than Add, so a repeated id overwrites the earlier
                    // row instead of throwing; the last row with that id wins.
                    this.heroMasteryGrowRefTable[x.infoList[i].id] = x.infoList[i];
                }

            }

        }, false, null, null);
    }

    /// <summary>
    /// 获得单个英雄的主题属性
    /// </summary>
    /// <param name="_heroTaskID"></param>
    /// <returns></returns>
    public HeroMasteryGrowRef GetHeroMasteryGrowRef(int _heroTaskID)
    {
        // A missing id is logged and answered with null, so callers must null-check. The same
        // happens for every id while the table is still loading.
        if (!this.heroMasteryGrowRefTable.ContainsKey(_heroTaskID))
        {
            UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _heroTaskID + "的配置!");

            return null;
        }

        // The dictionary stores objects, so the entry is cast back with as; an entry of another
        // type would come back as null.
        return this.heroMasteryGrowRefTable[_heroTaskID] as HeroMasteryGrowRef;
    }
    /// <summary>
    /// 获得单个英雄主题属性各级配置
    /// </summary>
    /// <param name="_id">英雄ID</param>
    /// <param name="_lev">主题等级</param>
    /// <returns></returns>
    public HeroMasteryGrowStepRef GetHeroMasteryGrowRef(int _id, int _lev)
    {
        // Same missing-id handling as the single-argument overload: log and return null.
        if (!this.heroMasteryGrowRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        // Finds the hero's row first, then asks it for the step at the given mastery level. What
        // GetMasteryStepRef returns for a level outside the row's steps decides the result here.
        HeroMasteryGrowRef res = this.heroMasteryGrowRefTable[_id] as HeroMasteryGrowRef;
        if (res != null)
        {
            HeroMasteryGrowStepRef stepRef = res.GetMasteryStepRef(_lev);
            return stepRef;
        }

        return null;
    }

    /// <summary>
    /// The maximum level is the number of entries in the row's stepList: a row with five steps
    /// gives 5.
    /// </summary>
    public int GetEntourageMasteryMaxLevel(int _id)
    {
        if (!this.heroMasteryGrowRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _id + "的配置!");
            // An unknown id gives 0 rather than null, so callers can use the result directly as a
            // level bound.
            return 0;
        }
        HeroMasteryGrowRef res = this.heroMasteryGrowRefTable[_id] as HeroMasteryGrowRef;
        if (res != null)
        {
            return res.stepList.Count;
        }
        return 0;
    }
    /// <summary>
    /// 初始化总等级对应属性
    /// </summary>
    public void InitHeroMasteryLevelRefTable()
    {

        // Same pending/clear/load sequence as the other loaders; this table's rows are keyed by
        // their level field rather than an id.
        ++this.pendings;
        this.heroMasteryLevelRefTable.Clear();
        AssetMng.instance.LoadAsset<HeroMasteryLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MasteryLevel" + extension, delegate (HeroMasteryLevelRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {

                    // Keyed by level; a repeated level keeps the last row.
                    this.heroMasteryLevelRefTable[x.infoList[i].level] = x.infoList[i];
                }

            }

        }, false, null, null);
    }
    /// <summary>
    /// 获得单个总等级对应属性
    /// </summary>
    /// <param name="_totalLev"></param>
    /// <returns></returns>
    public HeroMasteryLevelRef GetHeroMasteryLevelRef(int _totalLev)
    {
        // Looks up _totalLev + 1 rather than _totalLev: a total level of 4 reads the row whose
        // level is 5. A missing key returns null without logging.
        if (this.heroMasteryLevelRefTable.ContainsKey(_totalLev + 1))
            return this.heroMasteryLevelRefTable[_totalLev + 1] as HeroMasteryLevelRef;

        return null;
    }

    public FDictionary GetHeroMasteryLevelRefTable()
    {
        // Returns the live dictionary, not a copy. Init clears and refills this same object, so a
        // held reference sees later reloads, and changes made through it affect every lookup.
        return this.heroMasteryLevelRefTable;
    }
    #endregion

    #region InatallPatch

    /// <summary>
    /// Loads ImproveLevelConfig into improveRefTable keyed by row id, with the same
    /// pending/clear/load sequence as the other loaders.
    /// </summary>
    public void InitImproveRefTable()
    {
        ++this.pendings;
        this.improveRefTable.Clear();

        AssetMng.instance.LoadAsset<ImproveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ImproveLevelConfig" + extension,
            (x, y) =>
            {
                --this.pendings;
                if (y == EResult.Success)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        // A repeated id overwrites the earlier row.
                        this.improveRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            }, false, null, null);
    }
    public ImproveRef GetImproveRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.improveRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("improveRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.improveRefTable[_id] as ImproveRef;
    }

    #endregion

    #region Inscription

    /// <summary>
    /// 初始化铭文基础配置
    /// </summary>
    public void InitInscriptionConfigRefTable()
    {
        // Same pending counter as every other loader in this class.
        pendings++;
        inscriptionConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<InscriptionConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) +
            "InscriptionConfig" + extension, delegate (InscriptionConfigRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id only; this table has no grouped index.
                    inscriptionConfigRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false, null, null);
    }
    /// <summary>
    /// 获取铭文基础配置计表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetInscriptionConfigRefTable()
    {
        // Returns the live table; it is empty until the load callback has run.
        return inscriptionConfigRefTable;
    }

    /// <summary>
    /// 初始化铭文成长配置
    /// </summary>
    public void InitInscriptionGrowRefTable()
    {
        // Counted as pending until the callback below runs, whatever the result.
        pendings++;
        inscriptionGrowRefTable.Clear();
        inscriptionGrowRefDic.Clear();
        AssetMng.instance.LoadAsset<InscriptionGrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "InscriptionGrow" + extension, delegate (InscriptionGrowRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Maps each grow value to that row's stepList. A repeated grow value replaces
                    // the earlier list rather than merging the steps.
                    if (inscriptionGrowRefDic.ContainsKey(x.infoList[i].grow))
                    {
                        // The stored value is the row's own stepList object, so the sort below
                        // reorders that row's steps in place.
                        inscriptionGrowRefDic[x.infoList[i].grow] = x.infoList[i].stepList;
                    }
                    else
                    {
                        inscriptionGrowRefDic.Add(x.infoList[i].grow, x.infoList[i].stepList);
                    }
                }
                // Sorting runs once after every row has been stored, so each stored list ends up
                // ordered by ascending level.
                SortInscriptionGrowRefDic();
            }
        }, false, null, null);
    }
    /// <summary>
    /// Sorts every grow value's step list in place with SortInscriptionGrowStepRef.
    /// </summary>
    protected void SortInscriptionGrowRefDic()
    {
        foreach (List<InscriptionGrowStepRef> list in inscriptionGrowRefDic.Values)
        {
            list.Sort(SortInscriptionGrowStepRef);
        }
    }
    /// <summary>
    /// Comparison for List.Sort that orders steps by ascending level. Only the sign matters:
    /// int.MinValue puts _e1 first and int.MaxValue puts it after. For levels 3 and 1 it returns
    /// int.MaxValue, so level 1 comes first.
    /// </summary>
    protected int SortInscriptionGrowStepRef(InscriptionGrowStepRef _e1, InscriptionGrowStepRef _e2)
    {
        if (_e1.level < _e2.level)
        {
            return int.MinValue;
        }
        return _e1.level == _e2.level ? 0 : int.MaxValue;
    }

    /// <summary>
    /// 初始化铭文技能配置
    /// </summary>
    public void InitInscriptionClassRefTable()
    {
        // Counted as pending until the callback runs; both class dictionaries are rebuilt from
        // scratch.
        pendings++;
        inscriptionClassRefTable.Clear();
        inscriptionClassRefDic.Clear();
        AssetMng.instance.LoadAsset<InscriptionClassRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "InscriptionClass" + extension, delegate (InscriptionClassRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Each row is stored by its inClass value, where a repeated inClass
                    // overwrites, and is also appended to the list for its skillMainId. A row
                    // replaced here by a later row with the same inClass still stays in its
                    // skillMainId list.
                    inscriptionClassRefTable[x.infoList[i].inClass] = x.infoList[i];
                    InitInscriptionClassRefDic(x.infoList[i]);
                }
                // Sorting runs after all rows are grouped, so each skillMainId list ends up in
                // ascending inClass order.
                SortInscriptionClassRefDic();
            }
        }, false, null, null);
    }
    /// <summary>
    /// Groups rows by skillMainId: the first row for an id creates a one-element list, and later
    /// rows with that id are appended in load order until the sort.
    /// </summary>
    protected void InitInscriptionClassRefDic(InscriptionClassRef _ref)
    {
        if (inscriptionClassRefDic.ContainsKey(_ref.skillMainId))
        {
            inscriptionClassRefDic[_ref.skillMainId].Add(_ref);
        }
        else
        {
            List<InscriptionClassRef> list = new List<InscriptionClassRef>();
            list.Add(_ref);
            inscriptionClassRefDic.Add(_ref.skillMainId, list);
        }
    }
    /// <summary>
    /// Sorts every skillMainId list in place with SortInscriptionClassRef.
    /// </summary>
    protected void SortInscriptionClassRefDic()
    {
        foreach (List<InscriptionClassRef> list in inscriptionClassRefDic.Values)
        {
            list.Sort(SortInscriptionClassRef);
        }
    }
    /// <summary>
    /// Comparison for List.Sort that orders by ascending inClass and uses only the sign: inClass 2
    /// against 7 returns int.MinValue, so 2 comes first.
    /// </summary>
    protected int SortInscriptionClassRef(InscriptionClassRef _e1, InscriptionClassRef _e2)
    {
        if (_e1.inClass < _e2.inClass)
        {
            return int.MinValue;
        }
        return _e1.inClass == _e2.inClass ? 0 : int.MaxValue;
    }
    #endregion

    #region KingSquare

    /// <summary>
    /// 初始化王城广场数据表
    /// </summary>
    public void InitKingSquareRefTable()
    {
        // Same pending/clear/load sequence; the rows come from the EventConfig file.
        ++this.pendings;
        this.kingSquareRefTable.Clear();
        AssetMng.instance.LoadAsset<KingSquareRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EventConfig" + extension, delegate (KingSquareRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                foreach (var item in x.infoList)
                {
                    // Keyed by id; a repeated id keeps the last item in infoList order.
                    this.kingSquareRefTable[item.id] = item;
                }
            }

        }, false, null, null);
    }

    public KingSquareRef GetKingSquareRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.kingSquareRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("kingSquareRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.kingSquareRefTable[_id] as KingSquareRef;
    }

    public FDictionary GetKingSquareRefTable()
    {
        // Returns the live table rather than a copy.
        return this.kingSquareRefTable;
    }
    #endregion

    #region LevelReward

    /// <summary>
    /// 初始化奖励数据表
    /// </summary>
    public void InitLevelRewardRefTable()
    {
        // Same pending/clear/load sequence; this table is keyed by level.
        ++this.pendings;
        this.levelRewardTable.Clear();
        AssetMng.instance.LoadAsset<LevelRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "levelReward" + extension, delegate (LevelRewardRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the row's level field, so GetLevelReward takes a level, not an id.
                    this.levelRewardTable[x.infoList[i].level] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public LevelRewardRef GetLevelReward(int _Level)
    {
        // A missing level is logged and answered with null.
        if (!this.levelRewardTable.ContainsKey(_Level))
        {
            UnityEngine.Debug.LogError("levelRewardTable 中找不到索引为" + _Level + "的配置!");

            return null;
        }

        return this.levelRewardTable[_Level] as LevelRewardRef;
    }

    public FDictionary GetLevelRewardTable()
    {
        // Returns the live table rather than a copy.
        return this.levelRewardTable;
    }

    #endregion

    #region Map

    /// <summary>
    /// 初始化大地图表
    /// </summary>
    public void InitLargeMapRefTable()
    {
        // Same pending/clear/load sequence for the bigmap file.
        ++this.pendings;
        this.largeMapRefTable.Clear();

        AssetMng.instance.LoadAsset<BigMapRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "bigmap" + extension, delegate (BigMapRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.largeMapRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false, null, null);
    }
    /// <summary>
    /// 获取大地图配置
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BigMapRef GetLargeMapRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.largeMapRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("largeMapRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.largeMapRefTable[_id] as BigMapRef;
    }
    /// <summary>
    /// 获得所有大地图配置信息
    /// </summary>
    /// <returns></returns>
    public List<BigMapRef> GetAllLargeMap()
    {
        // A new list is built on every call, so callers can add or remove items without touching
        // the table. Its order follows the dictionary's Values enumeration.
        List<BigMapRef> largeMapRefList = new List<BigMapRef>();
        foreach (object item in this.largeMapRefTable.Values)
        {
            largeMapRefList.Add(item as BigMapRef);
        }
        return largeMapRefList;
    }

    #endregion

    #region Monster

    /// <summary>
    /// 初始化怪物表
    /// </summary>
    public void InitMonsterTable()
    {
        // Same pending/clear/load sequence for MonsterConfig.
        ++this.pendings;
        this.monsterTable.Clear();

        AssetMng.instance.LoadAsset<MonsterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MonsterConfig" + extension, delegate (MonsterRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.monsterTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    /// <summary>
    /// 获取少量怪物配置
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public MonsterRef GetMonsterRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.monsterTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("monsterTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.monsterTable[_id] as MonsterRef;
    }

    #endregion

    #region MonsterDistribution

    public void InitMonsterDistributionRef()
    {
        // One pending count covers both dictionaries, which are filled in the same callback.
        ++this.pendings;

        // Two views are rebuilt from the same rows: one keyed by id and one grouping rows by
        // sceneId.
        this.monsterDistributionTable.Clear();
        this.sceneMonsterDistributionRefTable.Clear();
        AssetMng.instance.LoadAsset<MonsterDistributionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MonsterDistributionConfig" + extension, delegate (MonsterDistributionRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {

                    // First pass fills the id view; a repeated id keeps the last row.
                    this.monsterDistributionTable[x.infoList[i].id] = x.infoList[i];
                }
                // Second pass groups rows by sceneId and appends them in infoList order. A scene
                // with no rows gets no entry.
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    List<MonsterDistributionRef> list = null;
                    if (!this.sceneMonsterDistributionRefTable.ContainsKey(x.infoList[i].sceneId))
                    {
                        list = new List<MonsterDistributionRef>();
                        this.sceneMonsterDistributionRefTable[x.infoList[i].sceneId] = new List<MonsterDistributionRef>();
                    }
                    // Reads back the list stored for this scene, whether it was created just above
                    // or on an earlier row, and appends the current row to it.
                    list = this.sceneMonsterDistributionRefTable[x.infoList[i].sceneId] as List<MonsterDistributionRef>;
                    list.Add(x.infoList[i]);
                }
            }

        }, false, null, null);
    }

    public MonsterDistributionRef GetMonsterDistributionRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.monsterDistributionTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("monsterDistributionTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.monsterDistributionTable[_id] as MonsterDistributionRef;
    }
    /// <summary>
    /// 通过ID获取配置信息
    /// </summary>
    /// <param name="_sceneID"></param>
    /// <returns></returns>
    public List<MonsterDistributionRef> GetMonsterDistributionRefByScene(int _sceneID)
    {
        // For a known scene the stored list itself is returned, so changing it changes the table.
        if (this.sceneMonsterDistributionRefTable.ContainsKey(_sceneID))
        {
            return this.sceneMonsterDistributionRefTable[_sceneID] as List<MonsterDistributionRef>;
        }

        // An unknown scene gets a fresh empty list rather than null, and nothing is logged;
        // callers can iterate without a null-check.
        return new List<MonsterDistributionRef>();
    }

    #endregion

    #region Mail

    /// <summary>
    /// 初始化邮箱表
    /// </summary>
    public void InitMailRefTable()
    {
        // Same pending/clear/load sequence for the mail file.
        ++this.pendings;
        this.mailTable.Clear();

        AssetMng.instance.LoadAsset<MailRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "mail" + extension, delegate (MailRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {

                    // Keyed by id; a repeated id keeps the last row.
                    this.mailTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    /// <summary>
    /// 获取少量邮箱配置
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public MailRef GetMailRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.mailTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("mailTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.mailTable[_id] as MailRef;
    }

    #endregion

    #region Mount

    public void InitMountRefTable()
    {
        ++this.pendings;
        this.mountRefTable.Clear();

        // Same pending/clear/load sequence for the MOUNT file; rows are keyed by level.
        AssetMng.instance.LoadAsset<MountRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MOUNT" + extension, delegate (MountRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {

                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the row's level field, so GetMountRef matches its argument against
                    // level.
                    this.mountRefTable[x.infoList[i].level] = x.infoList[i];
                }

            }

        }, false, null, null);
    }

    public MountRef GetMountRef(int _id)
    {
        // A miss returns null without logging, unlike most lookups in this class.
        if (this.mountRefTable.ContainsKey(_id))
        {
            MountRef _refs = this.mountRefTable[_id] as MountRef;
            return _refs;
        }
        return null;
    }
    #endregion

    #region MountEq
    public void InitMountEqRefTable()
    {
        ++this.pendings;
        this.mountEqRefTable.Clear();

        // Same pending/clear/load sequence for the monutequipment file.
        AssetMng.instance.LoadAsset<MountequipRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "monutequipment" + extension, delegate (MountequipRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.mountEqRefTable[x.infoList[i].id] = x.infoList[i];
                }

            }

        }, false, null, null);
    }

    public MountequipRef GetMountEqRef(int _id)
    {
        // A miss returns null without logging.
        if (this.mountEqRefTable.ContainsKey(_id))
        {
            MountequipRef _refs = this.mountEqRefTable[_id] as MountequipRef;
            return _refs;
        }
        return null;
    }

    public FDictionary GetMountEqRefTable()
    {
        // Returns the live table rather than a copy.
        return this.mountEqRefTable;
    }

    #endregion

    #region MountIllusion

    public void InitMountIllusionRefTable()
    {
        ++this.pendings;
        this.mountIllusionRefTable.Clear();

        // Same pending/clear/load sequence for the Illusion file.
        AssetMng.instance.LoadAsset<MountIllusionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Illusion" + extension, delegate (MountIllusionRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; item-id lookups scan this same table.
                    this.mountIllusionRefTable[x.infoList[i].id] = x.infoList[i];
                }

            }

        }, false, null, null);
    }

    public MountIllusionRef GetMountIllusionRef(int _id)
    {
        // A miss returns null without logging.
        if (this.mountIllusionRefTable.ContainsKey(_id))
        {
            MountIllusionRef _refs = this.mountIllusionRefTable[_id] as MountIllusionRef;
            return _refs;
        }
        return null;
    }

    /// <summary>
    /// Linear scan over all keys, comparing illusionltem with the item id. The first match in the
    /// key enumeration order is returned, and no match gives null without logging.
    /// </summary>
    public MountIllusionRef GetMountIllusionRefByItemID(int _itemId)
    {
        foreach (object key in this.mountIllusionRefTable.Keys)
        {
            MountIllusionRef _refs = this.mountIllusionRefTable[key] as MountIllusionRef;
            if (_refs.illusionltem == _itemId)
            {
                return _refs;
            }
        }

        return null;
    }

    public FDictionary GetMountIllusionRefTabel()
    {
        // Returns the live table rather than a copy.
        return this.mountIllusionRefTable;
    }
    #endregion

    #region MilitarySkill

    public void InitMilitarySkillRefTable()
    {
        ++this.pendings;
        this.militarySkillRefTable.Clear();

        // Same pending/clear/load sequence for the rankSkill file.
        AssetMng.instance.LoadAsset<MilitarySkillRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rankSkill" + extension, delegate (MilitarySkillRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are keyed by their position in infoList (0, 1, 2, ...) rather than by a
                    // field, so rows with the same skill and level all remain and lookups have to
                    // scan the values.
                    this.militarySkillRefTable[i] = x.infoList[i];
                }

            }

        }, false, null, null);
    }

    public MilitarySkillRef GetMilitarySkillRef(int _id, int _Lv)
    {
        // Linear scan for the first row whose skill and level both match. The cost grows with the
        // table size, and no match returns null without logging.
        foreach (MilitarySkillRef item in this.militarySkillRefTable.Values)
        {
            if (item.skill == _id && item.level == _Lv)
            {
                return item;
            }
        }
        return null;
    }

    public MilitarySkillRef GetNexSkillID(int _id, int _skillId)
    {
        // Collects the rows whose id equals _id, keeping the Values enumeration order.
        List<MilitarySkillRef> list = new List<MilitarySkillRef>();

        foreach (MilitarySkillRef item in this.militarySkillRefTable.Values)
        {
            if (item.id == _id)
            {
                list.Add(item);
            }
        }

        // Returns the first collected row whose skill is greater than _skillId, in collection
        // order rather than the smallest greater skill. With collected skills 5, 9, 7 and _skillId
        // 6, the row with 9 is returned.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].skill > _skillId)
            {
                return list[i];
            }
        }
        // No row with that id, or none with a greater skill, gives null.
        return null;
    }

    #endregion

    #region Military

    public void InitMilitaryRefTable()
    {
        ++this.pendings;

        // Cleared before the load, so GetMilitary finds nothing until the callback has run.
        this.militaryRefTable.Clear();

        AssetMng.instance.LoadAsset<MilitaryLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "rankLevel" + extension, delegate (MilitaryLevelRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id, but GetMilitary looks rows up by camp and level instead.
                    this.militaryRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public MilitaryLevelRef GetMilitary(int _camp, int _militaryLv)
    {
        // Scans every row for the first one matching both camp and level. No match returns null
        // without logging.
        foreach (object key in this.militaryRefTable.Keys)
        {
            MilitaryLevelRef _refs = this.militaryRefTable[key] as MilitaryLevelRef;
            if (_refs.camp == _camp && _refs.level == _militaryLv)
            {
                return _refs;
            }
        }

        return null;
    }

    public FDictionary GetMilitaryRefTable()
    {
        // Returns the live table rather than a copy.
        return this.militaryRefTable;
    }
    #endregion

    #region MoveSand

    public void InitMoveSandRefTable()
    {
        ++this.pendings;
        this.moveSandRefTable.Clear();
        // Same pending/clear/load sequence for the handing file.
        AssetMng.instance.LoadAsset<MoveSandRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "handing" + extension, delegate (MoveSandRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.moveSandRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public MoveSandRef GetMoveSandRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.moveSandRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("moveSandRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.moveSandRefTable[_id] as MoveSandRef;
    }

    public FDictionary GetMoveSandRefTable()
    {
        return this.moveSandRefTable;
    }

    #endregion

    #region Source
    public void InitSourceRefTable()
    {
        ++this.pendings;
        this.sourceRefTable.Clear();

        // Same pending/clear/load sequence for sourceConfig.
        AssetMng.instance.LoadAsset<SourceRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sourceConfig" + extension, delegate (SourceRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.sourceRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public SourceRef GetSourceRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.sourceRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("sourceRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.sourceRefTable[_id] as SourceRef;
    }
    #endregion

    #region MainCityHangUP
    public void InitMainCityHangUpRefTable()
    {
        ++this.pendings;
        this.mainCityHangUpRefTable.Clear();

        // Same pending/clear/load sequence for lightBathConfig.
        AssetMng.instance.LoadAsset<MainCityHangUpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "lightBathConfig" + extension, delegate (MainCityHangUpRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by the row's item field, so GetMainCityHangUpRef takes an item id.
                    this.mainCityHangUpRefTable[x.infoList[i].item] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public MainCityHangUpRef GetMainCityHangUpRef(int _itemId)
    {
        // A missing item id is logged and answered with null.
        if (!this.mainCityHangUpRefTable.ContainsKey(_itemId))
        {
            UnityEngine.Debug.LogError("mainCityHangUpRefTable 中找不到索引为" + _itemId + "的配置!");

            return null;
        }

        return this.mainCityHangUpRefTable[_itemId] as MainCityHangUpRef;
    }


    #endregion

    #region NPC

    public void InitNPCRefTable()
    {
        ++this.pendings;
        this.npcRefTable.Clear();

        // Same pending/clear/load sequence for SceneNPCConfig.
        AssetMng.instance.LoadAsset<SceneNPCRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "SceneNPCConfig" + extension, delegate (SceneNPCRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a repeated id keeps the last row.
                    this.npcRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public SceneNPCRef GetNPCRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.npcRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("npcRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.npcRefTable[_id] as SceneNPCRef;
    }
    public FDictionary GetNpcRefTable()
    {
        // Returns the live table rather than a copy.
        return this.npcRefTable;
    }

    public void InitNPCTypeRefTable()
    {
        ++this.pendings;
        this.npcTypeRefTable.Clear();

        // Same pending/clear/load sequence for NpcType.
        AssetMng.instance.LoadAsset<NPCTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NpcType" + extension, delegate (NPCTypeRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    this.npcTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public NPCTypeRef GetNPCTypeRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.npcTypeRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("npcTypeRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.npcTypeRefTable[_id] as NPCTypeRef;
    }

    public void InitNPCActionRefTable()
    {
        ++this.pendings;
        this.npcActionRefTable.Clear();

        // Same pending/clear/load sequence for NPCActionConfig.
        AssetMng.instance.LoadAsset<NPCActionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCActionConfig" + extension, delegate (NPCActionRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by actionId, so GetNPCActionRef expects an action id.
                    this.npcActionRefTable[x.infoList[i].actionId] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public NPCActionRef GetNPCActionRef(int _id)
    {
        // A missing action id is logged and answered with null.
        if (!this.npcActionRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("npcActionRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.npcActionRefTable[_id] as NPCActionRef;
    }

    public void InitNPCAIRefTable()
    {
        ++this.pendings;
        this.npcAIRefTable.Clear();

        // Same pending/clear/load sequence for NPCAIConfig.
        AssetMng.instance.LoadAsset<NPCAIRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "NPCAIConfig" + extension, delegate (NPCAIRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id, while GetNPCAIRefByType searches by npcId.
                    this.npcAIRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public NPCAIRef GetNPCAIRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.npcAIRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("npcAIRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.npcAIRefTable[_id] as NPCAIRef;
    }

    public NPCAIRef GetNPCAIRefByType(int _type)
    {
        // Scans for the first row whose npcId equals the argument, so _type is compared with
        // npcId, not with the id key.
        foreach (NPCAIRef item in this.npcAIRefTable.Values)
        {
            if (item.npcId == _type)
            {
                return item;
            }
        }

        // A miss is logged with the same message as the id lookup and returns null.
        UnityEngine.Debug.LogError("npcAIRefTable 中找不到索引为" + _type + "的配置!");
        return null;
    }

    public FDictionary GetNPCAIRefTable()
    {
        // Returns the live table rather than a copy.
        return this.npcAIRefTable;
    }

    #endregion

    #region Newguide
    public void InitNewguideRefTable()
    {
        ++this.pendings;
        this.newguideRefTable.Clear();

        // Same pending/clear/load sequence for the newbeeguild file.
        AssetMng.instance.LoadAsset<NewGuideRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "newbeeguild" + extension, delegate (NewGuideRefTable x, EResult y)
        {
            --this.pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; GetTaskGuideType relies on these ids.
                    this.newguideRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false, null, null);
    }

    public NewGuideRef GetNewGuideRef(int _id)
    {
        // A missing id is logged and answered with null.
        if (!this.newguideRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("newguideRefTable 中找不到索引为" + _id + "的配置!");

            return null;
        }

        return this.newguideRefTable[_id] as NewGuideRef;
    }

    public List<NewGuideRef> NewGuideList()
    {
        // A new list is built on every call, in the dictionary's Values enumeration order.
        List<NewGuideRef> _list = new List<NewGuideRef>();
        foreach (object item in this.newguideRefTable.Values)
        {
            _list.Add(item as NewGuideRef);
        }
        return _list;
    }

    public List<int> GetTaskGuideType(int _taskStep)
    {
        List<int> _list = new List<int>();
        // Probes keys 1 to Count instead of enumerating, so it finds only rows whose ids run
        // consecutively from 1. With ids 1, 2 and 5, Count is 3 and keys 1, 2 and 3 are tried, so
        // the row with id 5 is never examined.
        for (int i = 0; i < this.newguideRefTable.Count; i++)
        {
            if (this.newguideRefTable.ContainsKey(i + 1))
            {
                NewGuideRef item = this.newguideRefTable[i + 1] as NewGuideRef;
                // Each row whose taskID equals _taskStep contributes its taskStep, in ascending id
                // order.
                if (item.taskID == _taskStep)
                {
                    _list.Add(item.taskStep);
                }
            }
        }
        return _list;
    }
    #endregion

    /// <summary>
    /// Number of entries in nameRefTable at the moment of access, read fresh on every call.
    /// </summary>
    public int NameNumb
    {
        get
        {
            return nameRefTable.Count;
        }
    }
}
