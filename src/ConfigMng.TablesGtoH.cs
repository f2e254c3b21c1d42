/*
 * Loads game configuration tables from files in the persistent-data Config folder and answers
 * lookups into them. Each Init method follows one pattern. It raises the shared pendings counter,
 * clears its target table or tables, and asks AssetMng to load a typed table asset. In the
 * callback it lowers pendings and, only on EResult.Succeed, copies each infoList row into a table
 * keyed by one of the row's fields. Some loaders also run InitData on each row, or build a second
 * index by server resource id, spend, scene or level. Getters return null, an empty list or 0 when
 * a key is absent, and several also log an error.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class ConfigMng
{
    //===================================
    //公会副本
    //===================================
    /// <summary>
    /// 初始化公会副本装备掉落表
    /// </summary>
    public void InitGuildDropContentRefTable()
    {
        // Every Init method here adds one to pendings before loading and removes one in its
        // callback, so the counter tracks table loads that have not yet reported back.
        pendings++;
        // Clearing first means that until the callback fills the table, or when the load fails,
        // lookups find nothing rather than rows from an earlier load.
        dropContentRefTable.Clear();
        // The path is the Config folder under the persistent-data location, then the table's file
        // name, then the class-wide extension. The callback receives the loaded table object and a
        // result code.
        AssetMng.instance.LoadAsset<DropContentRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "DropContentConfig" + extension, delegate (DropContentRefTable x, EResult y)
        {
            // This runs before the result is checked, so a failed load still counts as finished.
            pendings--;
            // On any result other than Succeed the table stays empty from the Clear above, and
            // nothing is logged here.
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are stored under their own id, but GetDropItemListByDropId does not use
                    // this key; it scans for dropContentId instead.
                    dropContentRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// 通过ID获取掉落表
    /// </summary>
    /// <param name="_dropId"></param>
    /// <returns></returns>
    public List<DropContentRef> GetDropItemListByDropId(int _dropId)
    {
        // A new list is built on every call, and it is empty when no row matches or the table has
        // not loaded.
        List<DropContentRef> _dropItemList = new List<DropContentRef>();
        // The whole table is scanned because it is keyed by row id while several rows can share
        // one dropContentId. For example, rows 101, 102 and 205 with dropContentId 7, 7 and 9 give
        // two entries for _dropId 7, in the order the table yields its keys.
        foreach (var _key in dropContentRefTable.Keys)
        {
            DropContentRef _dropContentRef = dropContentRefTable[_key] as DropContentRef;
            if (_dropContentRef.dropContentId == _dropId)
            {
                _dropItemList.Add(_dropContentRef);
            }
        }
        return _dropItemList;
    }
    //===================================
    //扭蛋
    //===================================
    /// <summary>
    /// 初始化扭蛋掉落表
    /// </summary>
    public void InitDrawRefTable()
    {
        pendings++;
        drawRefTable.Clear();
        AssetMng.instance.LoadAsset<DrawRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "draw" + extension, delegate (DrawRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    drawRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// 获取扭蛋掉落表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public DrawRef GetDrawRef(int _id)
    {
        // A missing id is logged through Unity's console before null is returned; several lookups
        // further down return null silently instead.
        if (!drawRefTable.ContainsKey(_id))
        {
            Debug.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return drawRefTable[_id] as DrawRef;
    }
    /// <summary>
    /// Returns the table field that InitDrawRefTable fills, keyed by draw row id, for callers that
    /// need to walk every row.
    /// </summary>
    public FDictionary GetDrawRefTable()
    {
        return drawRefTable;
    }
    //===================================
    //集镖赛
    //===================================
    /// <summary>
    /// 初始化集镖赛掉落表
    /// </summary>
    public void InitDartRefTable()
    {
        pendings++;
        dartRefTable.Clear();
        // Dart rows are read from the "Dartactivities" file and keyed by id.
        AssetMng.instance.LoadAsset<DartRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Dartactivities" + extension, delegate (DartRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dartRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns the id-keyed dart table filled by InitDartRefTable.
    /// </summary>
    public FDictionary GetDartRefTable()
    {
        return dartRefTable;
    }
    /// <summary>
    /// 获取镖表中的数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public DartRef GetDartRef(int _id)
    {
        // A missing id is reported through GameSys.LogError and yields null.
        if (!dartRefTable.ContainsKey(_id))
        {
            GameSys.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dartRefTable[_id] as DartRef;
    }
    //===================================
    //主角伙伴
    //===================================
    /// <summary>
    /// 初始化伙伴表
    /// </summary>
    public void InitEntourageRefTable()
    {
        pendings++;
        entourageRefTable.Clear();
        // Partner rows come from the "Entourage" file keyed by id, and GetEntourageRefBySoulId
        // scans this same table by needSoulId.
        AssetMng.instance.LoadAsset<EntourageRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Entourage" + extension, delegate (EntourageRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    entourageRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// 伙伴表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public EntourageRef GetEntourageRef(int _id)
    {
        // Returns null without logging when the id is absent, so callers must check the result.
        if (entourageRefTable.ContainsKey(_id))
        {
            EntourageRef _ref = entourageRefTable[_id] as EntourageRef;
            return _ref;
        }

        return null;
    }
    public EntourageRef GetEntourageRefBySoulId(int _soulId)
    {
        // Walks every partner row and returns the first whose needSoulId matches. If several rows
        // share a soul id, the winner depends on the order the table yields its values. Returns
        // null when none match.
        foreach (EntourageRef _ref in entourageRefTable.Values)
        {
            if (_ref.needSoulId == _soulId)
            {
                return _ref;
            }
        }
        return null;
    }
    //===================================
    //伙伴经验门槛
    //===================================
    /// <summary>
    /// 初始化伙伴经验门槛表
    /// </summary>
    public void InitEntourageExpRefTable()
    {
        pendings++;
        entourageExpRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageExp" + extension, delegate (EntourageExpRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // This table is keyed by level, not id, so GetEntourageExpRef takes a level,
                    // and each level must be unique for every row to stay reachable.
                    entourageExpRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 根据等级获取伙伴经验表
    /// </summary>
    /// <param name="_lv"></param>
    /// <returns></returns>
    public EntourageExpRef GetEntourageExpRef(int _lv)
    {
        if (entourageExpRefTable.ContainsKey(_lv))
        {
            EntourageExpRef _ref = entourageExpRefTable[_lv] as EntourageExpRef;
            return _ref;
        }

        return null;
    }
    //===================================
    //伙伴好感度对话
    //===================================
    /// <summary>
    /// 初始化伙伴好感度对话表
    /// </summary>
    public void InitEntourageTalkRefTable()
    {
        pendings++;
        entourageTalkRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageTalkRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageTalk" + extension, delegate (EntourageTalkRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so any row that
                    // GetEntourageTalkStepRef reaches has already been prepared.
                    x.infoList[i].InitData();
                    entourageTalkRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// 获取伙伴好感度对话表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public EntourageTalkStepRef GetEntourageTalkStepRef(int _id, EntourageTalkType _type)
    {
        // Finds the partner's talk row by id, then asks it for the step of the given talk type.
        // Returns null if the id is missing or the stored value is not an EntourageTalkRef. The
        // result for an unknown type is decided by the row's own GetEntourageTalkStepRef.
        if (entourageTalkRefTable.ContainsKey(_id))
        {
            EntourageTalkRef _ref = entourageTalkRefTable[_id] as EntourageTalkRef;
            if (_ref != null)
                return _ref.GetEntourageTalkStepRef(_type);
            return null;
        }
        return null;
    }
    //===================================
    //装备
    //===================================
    /// <summary>
    /// 初始化装备表
    /// </summary>
    public void InitEquipmentRefTable()
    {
        pendings++;
        equipmentRefTable.Clear();
        // resIDRefTable is a second index over the same item rows, keyed by serverResId, so it is
        // cleared alongside the id table and rebuilt by the same callback.
        resIDRefTable.Clear();
        // Item rows come from the "ItemConfig" file.
        AssetMng.instance.LoadAsset<EquipmentRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ItemConfig" + extension, delegate (EquipmentRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipmentRefTable[x.infoList[i].id] = x.infoList[i];
                    // The first row with a given serverResId claims it, and rows with serverResId
                    // 0 never enter this index. For example, items 10 and 11 that both carry
                    // serverResId 500 leave 500 pointing at item 10, while both stay reachable by
                    // id.
                    if (!resIDRefTable.ContainsKey(x.infoList[i].serverResId) && x.infoList[i].serverResId != 0)
                    {
                        resIDRefTable[x.infoList[i].serverResId] = x.infoList[i];
                    }
                }
            }
        });
    }


    /// <summary>
    /// 根据配置id查找配置数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public EquipmentRef GetEquipmentRef(int _id)
    {
        // Unknown item ids are logged and yield null.
        if (!equipmentRefTable.ContainsKey(_id))
        {
            Debug.LogError("equipmentRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return equipmentRefTable[_id] as EquipmentRef;
    }


    /// <summary>
    /// 根据ResId配置数据
    /// </summary>
    /// <param name="_resID"></param>
    /// <returns></returns>
    public EquipmentRef GetEquipByResIDRef(int _resID)
    {
        // Looks the item up through the server-resource index and returns null without logging for
        // an unknown id, which includes 0 since zero ids are never indexed.
        if (!resIDRefTable.ContainsKey(_resID))
        {
            return null;
        }
        return resIDRefTable[_resID] as EquipmentRef;
    }
    //===================================
    //装备奖励表
    //===================================
    /// <summary>
    /// 初始化装备奖励表
    /// </summary>
    public void InitEquipImpRewardRefTable()
    {
        pendings++;
        equipImpRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<EquipImpRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "equipImpReward" + extension, delegate (EquipImpRewardRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipImpRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取装备奖励表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public EquipImpRewardRef GetEquipImpRewardRef(int _id)
    {
        // Unknown ids are logged and yield null.
        if (!equipImpRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("equipImpRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return equipImpRewardRefTable[_id] as EquipImpRewardRef;
    }
    /// <summary>
    /// 获取装备奖励表Dic
    /// </summary>
    /// <returns></returns>
    public FDictionary GetEquipImpRewardRefTable()
    {
        // Returns the id-keyed reward table filled by InitEquipImpRewardRefTable.
        return equipImpRewardRefTable;
    }
    //===================================
    //国籍表
    //===================================
    /// <summary>
    /// 初始化国籍表
    /// </summary>
    public void InitCountryEnRefTable()
    {
        pendings++;
        countryEnRefTable.Clear();
        // The country table is filled from the "employ" file with EmployRef rows, which is the
        // type GetEmployRef casts back to.
        AssetMng.instance.LoadAsset<EmployRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "employ" + extension, delegate (EmployRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    countryEnRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取国籍表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public EmployRef GetEmployRef(int _id)
    {
        // Returns null without logging for an unknown id.
        if (countryEnRefTable.ContainsKey(_id))
        {
            EmployRef countryEnRef = countryEnRefTable[_id] as EmployRef;
            return countryEnRef;
        }
        return null;
    }


    //===================================
    //飞行点
    //===================================
    public void InitFlyPointRefTable()
    {
        pendings++;
        flyPointRefTable.Clear();
        // sceneFlyPointRefTable groups the same fly point rows by scene, so it is cleared
        // alongside the id table and rebuilt in the same callback.
        sceneFlyPointRefTable.Clear();
        AssetMng.instance.LoadAsset<FlyPointRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FlyPointConfig" + extension, delegate (FlyPointRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    flyPointRefTable[x.infoList[i].id] = x.infoList[i];
                }
                // Grouping is a second pass that starts once every row is in flyPointRefTable, so
                // it works from the id-keyed table. Within a scene, list order follows the order
                // that table yields its values.
                foreach (FlyPointRef item in flyPointRefTable.Values)
                {
                    List<FlyPointRef> list = null;
                    // The first row seen for a scene creates that scene's list, and later rows for
                    // the same scene append to it. For example, points 1, 2 and 3 in scenes 5, 5
                    // and 8 give scene 5 a list of two and scene 8 a list of one.
                    if (!sceneFlyPointRefTable.ContainsKey(item.scene))
                    {
                        list = new List<FlyPointRef>();
                        sceneFlyPointRefTable[item.scene] = new List<FlyPointRef>();
                    }
                    // The list is read back from the table, so both the new-scene and the
                    // existing-scene case add to the list that is actually stored.
                    list = sceneFlyPointRefTable[item.scene] as List<FlyPointRef>;
                    list.Add(item);
                }
            }
        });
    }

    /// <summary>
    /// Unknown ids are logged and yield null.
    /// </summary>
    public FlyPointRef GetFlyPointRef(int _id)
    {
        if (!flyPointRefTable.ContainsKey(_id))
        {
            Debug.LogError("flyPointRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return flyPointRefTable[_id] as FlyPointRef;
    }

    public List<FlyPointRef> GetFlyPointRefByScene(int _sceneID)
    {
        if (sceneFlyPointRefTable.ContainsKey(_sceneID))
        {
            // Returns the list object held in the grouping table, so adding to or removing from it
            // changes what later calls see for that scene.
            return sceneFlyPointRefTable[_sceneID] as List<FlyPointRef>;
        }
        // An unknown scene yields a new empty list instead of null, so callers can loop over the
        // result without a check.
        return new List<FlyPointRef>();
    }
    //===================================
    //羁绊
    //===================================
    public void InitFettersRefTable()
    {
        pendings++;
        fettersRefTable.Clear();
        // fettersRefTable is loaded from the "filiation" file as FiliationRef rows keyed by id.
        AssetMng.instance.LoadAsset<FiliationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiation" + extension, delegate (FiliationRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    fettersRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Scans the whole bond table for rows whose entourageId equals the argument and returns them
    /// in a new list, which is empty when none match.
    /// </summary>
    public List<FiliationRef> GetFiliationListRef(int _id)
    {
        List<FiliationRef> filiList = new List<FiliationRef>();
        foreach (var _key in fettersRefTable.Keys)
        {
            FiliationRef _fiRef = fettersRefTable[_key] as FiliationRef;
            if (_fiRef.entourageId == _id)
            {
                filiList.Add(_fiRef);
            }
        }
        return filiList;
    }
    /// <summary>
    /// Looks the bond up directly by its row id and returns null without logging when it is absent.
    /// </summary>
    public FiliationRef GetFiliationRef(int _fetterID)
    {
        if (fettersRefTable.ContainsKey(_fetterID))
        {
            return fettersRefTable[_fetterID] as FiliationRef;
        }
        return null;
    }
    //===================================
    //羁绊等级
    //===================================
    public void InitFettersLvRefTable()
    {
        pendings++;
        fettersLvRefTable.Clear();
        AssetMng.instance.LoadAsset<FiliationLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiationLevel" + extension, delegate (FiliationLevelRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    // Level rows are keyed by filiationId rather than their own id, so each bond
                    // maps to one level row. InitData prepares that row before
                    // GetFiliationLevelStepRef is asked for steps.
                    fettersLvRefTable[x.infoList[i].filiationId] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Finds the bond's level row, then asks it for the step at _lv. Returns null when the bond is
    /// unknown or the stored value is not a FiliationLevelRef.
    /// </summary>
    public FiliationLevelStepRef GetFiliationLvRef(int _id, int _lv)
    {
        if (fettersLvRefTable.ContainsKey(_id))
        {
            FiliationLevelRef fiLvRef = fettersLvRefTable[_id] as FiliationLevelRef;
            if (fiLvRef != null)
            {
                return fiLvRef.GetFiliationLevelStepRef(_lv);
            }
        }
        return null;
    }
    //===================================
    //福利
    //===================================
    public void InitFortressRefTable()
    {
        pendings++;
        fortressRefTable.Clear();
        // The fortress table is filled from the "welfare" file, keyed by id.
        AssetMng.instance.LoadAsset<FortressRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "welfare" + extension, delegate (FortressRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    fortressRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }
    /// <summary>
    /// Returns null without logging for an unknown id.
    /// </summary>
    public FortressRef GetFortressRef(int _id)
    {
        if (fortressRefTable.ContainsKey(_id))
        {
            return fortressRefTable[_id] as FortressRef;
        }
        return null;
    }
    public FDictionary GetFortressRefTable()
    {
        return fortressRefTable;
    }
    //===================================
    //公会副本
    //===================================
    /// <summary>
    /// 初始化公会副本表
    /// </summary>
    public void InitGuildDungeonTeamRefTable()
    {
        pendings++;
        guildDungeonTeamRefTable.Clear();
        // Guild dungeon rows come from the "guildCopy" file, keyed by row id.
        AssetMng.instance.LoadAsset<GuildDungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildCopy" + extension, delegate (GuildDungeonRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildDungeonTeamRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取公会表
    /// </summary>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public GuildDungeonRef GetGuildDungeonTeamRef(int _lev)
    {
        // Although the parameter is named _lev, it is matched against the id key the loader used;
        // returns null with no log when absent.
        if (guildDungeonTeamRefTable.ContainsKey(_lev))
        {
            return guildDungeonTeamRefTable[_lev] as GuildDungeonRef;
        }
        return null;
    }
    public FDictionary GetGuildDungeonTeamRefTable()
    {
        return guildDungeonTeamRefTable;
    }

    //===================================
    //公会功能开放表
    //===================================
    /// <summary>
    /// 初始化公会功能开放表
    /// </summary>
    public void InitGuildFunctionRefTable()
    {
        pendings++;
        guildFunctionRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildFunctionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildFunction" + extension, delegate (GuildFunctionRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildFunctionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取公会功能开放表
    /// </summary>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public GuildFunctionRef GetGuildFunctionRef(int _lev)
    {
        // The argument is matched against the row id key used by InitGuildFunctionRefTable;
        // returns null without logging when absent.
        if (guildFunctionRefTable.ContainsKey(_lev))
        {
            return guildFunctionRefTable[_lev] as GuildFunctionRef;
        }
        return null;
    }
    public FDictionary GetGuildFunctionRefTable()
    {
        return guildFunctionRefTable;
    }

    //===================================
    //公会职位阶级表
    //===================================
    /// <summary>
    /// 初始化公会职位阶级表
    /// </summary>
    public void InitGuildRankRefTable()
    {
        pendings++;
        guildRankRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildRankRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRanking" + extension, delegate (GuildRankRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildRankRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取公会职位阶级表
    /// </summary>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public GuildRankRef GetGuildRankRef(int _lev)
    {
        // The argument is matched against the row id key used by InitGuildRankRefTable; returns
        // null without logging when absent.
        if (guildRankRefTable.ContainsKey(_lev))
        {
            return guildRankRefTable[_lev] as GuildRankRef;
        }
        return null;
    }
    public FDictionary GetGuildRankRefTable()
    {
        return guildRankRefTable;
    }

    //===================================
    //公会红包
    //===================================
    /// <summary>
    /// 初始化公会红包配置表
    /// </summary>
    public void InitGuildRedBoxRefTable()
    {
        pendings++;
        guildRedBoxRefTable.Clear();
        // guildRedBoxDiamondRefTable is a second index over the same red box rows keyed by spend,
        // so both tables are cleared together.
        guildRedBoxDiamondRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildRedBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRedBox" + extension, delegate (GuildRedBoxRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildRedBoxRefTable[x.infoList[i].id] = x.infoList[i];
                    // Each row enters both tables. In the spend index, rows need distinct spend
                    // values to stay reachable; for example, spends 100, 200 and 500 give three
                    // entries that GetGuildRedBoxDiamondRef finds by those amounts.
                    guildRedBoxDiamondRefTable[x.infoList[i].spend] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取公会红包配置表
    /// </summary>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public GuildRedBoxRef GetGuildRedBoxRef(int _lev)
    {
        // Looks the red box up by row id; returns null without logging when absent.
        if (guildRedBoxRefTable.ContainsKey(_lev))
        {
            return guildRedBoxRefTable[_lev] as GuildRedBoxRef;
        }
        return null;
    }
    /// <summary>
    /// Looks the red box up by its spend value through the second index, whatever the parameter is
    /// called; returns null when no row had that spend.
    /// </summary>
    public GuildRedBoxRef GetGuildRedBoxDiamondRef(int _lev)
    {
        if (guildRedBoxDiamondRefTable.ContainsKey(_lev))
        {
            return guildRedBoxDiamondRefTable[_lev] as GuildRedBoxRef;
        }
        return null;
    }
    public FDictionary GetGuildRedBoxRefTable()
    {
        return guildRedBoxRefTable;
    }

    //===================================
    //公会升级表
    //===================================
    /// <summary>
    /// 初始化公会升级表
    /// </summary>
    public void InitGuildLevRefTable()
    {
        pendings++;
        guildLevRefTable.Clear();
        AssetMng.instance.LoadAsset<GuildLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildLevel" + extension, delegate (GuildLevelRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Guild level rows are keyed by level, so GetGuildLevelRef takes a guild level
                    // directly.
                    guildLevRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取公会升级表
    /// </summary>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public GuildLevelRef GetGuildLevelRef(int _lev)
    {
        if (guildLevRefTable.ContainsKey(_lev))
        {
            return guildLevRefTable[_lev] as GuildLevelRef;
        }
        return null;
    }
    /// <summary>
    /// Returns the level-keyed guild table filled by InitGuildLevRefTable.
    /// </summary>
    public FDictionary GetGetGuildLevelTable()
    {
        return guildLevRefTable;
    }
    //===================================
    //据点奖励
    //===================================
    /// <summary>
    /// 初始化据点奖励表
    /// </summary>
    public void InitGSRewardRefTable()
    {
        pendings++;
        gsRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<GSRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gsReward" + extension, delegate (GSRewardRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    gsRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取据点奖励表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public GSRewardRef GetGSRewardRef(int _id)
    {
        // Unknown ids are logged and yield null.
        if (!gsRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("gsRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return gsRewardRefTable[_id] as GSRewardRef;
    }
    public FDictionary GetGSRewardRefTable()
    {
        return gsRewardRefTable;
    }
    //===================================
    //背包成长
    //===================================
    public Dictionary<int, GrowthConfigRef> GrowConfigDic
    {
        // Exposes the level-keyed dictionary that InitgrowConfigDic fills while the growth table
        // loads; it holds the same row objects as growthConfigRefTable.
        get { return growConfigDic; }
    }

    /// <summary>
    /// 初始化背包成长表
    /// </summary>
    public void InitGrowthConfigRefTable()
    {
        pendings++;
        growthConfigRefTable.Clear();
        // Growth rows are read from the "guildconfig" file.
        AssetMng.instance.LoadAsset<GrowthConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildconfig" + extension, delegate (GrowthConfigRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // For each row, the id entry is written first; then the row's own growth
                    // dictionary is built and the row is indexed by level.
                    growthConfigRefTable[x.infoList[i].id] = x.infoList[i];
                    // 初始化成长字典
                    InitGrowDic(x.infoList[i]);
                    // 背包扩展配置字典
                    InitgrowConfigDic(x.infoList[i]);
                }
            }
        });
    }

    // 初始化成长字典
    protected void InitGrowDic(GrowthConfigRef _ref)
    {
        // A null row is skipped, so it neither touches growDic nor stops the caller's loop.
        if (_ref == null)
        {
            return;
        }

        // 和成长数值上限配置表保持一致
        int _Len = Mathf.Min(_ref.growTypeList.Count, _ref.growValueList.Count);
        // Types and values are paired by position only up to the shorter list. For example, three
        // types with two values give two pairs, and the third type is left out of growDic.
        for (int i = 0; i < _Len; i++)
        {
            GrowthType _name = _ref.growTypeList[i];
            int _value = _ref.growValueList[i];
            // When a type appears twice in one row, the else branch writes the later value over
            // the earlier one. For example, types [Hp, Atk, Hp] with values [5, 6, 7] leave Hp at
            // 7 and Atk at 6.
            if (!_ref.growDic.ContainsKey(_name))
            {
                _ref.growDic.Add(_name, _value);
            }
            else
            {
                _ref.growDic[_name] = _value;
            }
        }
    }

    // 背包扩展配置字典
    protected void InitgrowConfigDic(GrowthConfigRef _ref)
    {
        if (_ref == null)
        {
            return;
        }

        // Rows are indexed by level, so when two rows share a level, the one processed later is
        // what growConfigDic holds.
        if (growConfigDic.ContainsKey(_ref.level))
        {
            growConfigDic[_ref.level] = _ref;
        }
        else
        {
            growConfigDic.Add(_ref.level, _ref);
        }
    }

    //获取成长表
    public GrowthConfigRef GetGrowthConfigRef(int _id)
    {
        // Unknown ids are logged and yield null.
        if (!growthConfigRefTable.ContainsKey(_id))
        {
            Debug.LogError("growthConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return growthConfigRefTable[_id] as GrowthConfigRef;
    }
    //======================================
    //领取背包成长数值
    //======================================
    /// <summary>
    /// 初始化成长类型表
    /// </summary>
    public void InitGrowthTypeRefTable()
    {
        pendings++;
        growthTypeRefTable.Clear();
        // Growth type rows come from the "Growth" file, keyed by id.
        AssetMng.instance.LoadAsset<GrowthTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Growth" + extension, delegate (GrowthTypeRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    growthTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public FDictionary GetGrowthTypeRefTable()
    {
        // Returns the id-keyed growth type table filled by InitGrowthTypeRefTable.
        return growthTypeRefTable;
    }

    /// <summary>
    /// Unknown ids are logged and yield null.
    /// </summary>
    public GrowthTypeRef GetGrowthTypeRef(int _id)
    {
        if (!growthTypeRefTable.ContainsKey(_id))
        {
            Debug.LogError("growthTypeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return growthTypeRefTable[_id] as GrowthTypeRef;
    }
    //===================================
    //英雄挑战
    //===================================
    /// <summary>
    /// 初始化英雄挑战表
    /// </summary>
    public void IniHerosChallengeRefTable()
    {
        pendings++;
        herosChallengeRefTable.Clear();
        // Hero challenge rows come from the "herosChallenge" file, keyed by id.
        AssetMng.instance.LoadAsset<HerosChallengeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "herosChallenge" + extension, delegate (HerosChallengeRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    herosChallengeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取英雄挑战表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public HerosChallengeRef GetHerosChallengeRef(int _id)
    {
        // Unknown ids are logged and yield null.
        if (!herosChallengeRefTable.ContainsKey(_id))
        {
            Debug.LogError("herosChallengeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return herosChallengeRefTable[_id] as HerosChallengeRef;
    }

    /// <summary>
    /// 获取 英雄挑战配置表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetHerosChallengeRefTable()
    {
        return herosChallengeRefTable;
    }

    //======================================================
    //  重构英雄竞技
    //======================================================
    /// <summary>
    /// 初始化英雄竞技表
    /// </summary>
    public void InitHeroDekaronRefTable()
    {
        pendings++;
        heroDekaronRefTable.Clear();
        AssetMng.instance.LoadAsset<HeroDekaronRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "HeroDekaron" + extension, delegate (HeroDekaronRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each hero row before it is stored, so the row is prepared
                    // before GetHeroDekaronRef and GetHeroDekaronMaxLevel read it.
                    x.infoList[i].InitData();
                    heroDekaronRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取英雄竞技数据
    /// </summary>
    /// <param name="id">英雄Id</param>
    /// <returns>竞技数据</returns>
    public HeroDekaron GetHeroDekaron(int id)
    {
        // Returns the whole hero row; unknown ids are logged and yield null.
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        return heroDekaronRefTable[id] as HeroDekaron;
    }

    /// <summary>
    /// Finds the hero row by id, then asks it for the step at the given level through
    /// GetTrialsDiffStepRef. Returns null when the hero is unknown (logged) or the stored value is
    /// not a HeroDekaron.
    /// </summary>
    public HeroDekaronRef GetHeroDekaronRef(int id, int level)
    {
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        HeroDekaron _temp = heroDekaronRefTable[id] as HeroDekaron;
        if (_temp != null)
        {
            HeroDekaronRef _Ref = _temp.GetTrialsDiffStepRef(level);
            return _Ref;
        }
        return null;
    }

    /// <summary>
    /// 获取英雄最大难度
    /// </summary>
    /// <param name="id">英雄Id</param>
    /// <returns>难度:堂倌..神</returns>
    public int GetHeroDekaronMaxLevel(int id)
    {
        // Unknown heroes are logged and yield 0, the same value a hero row with an empty step list
        // returns.
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return 0;
        }
        HeroDekaron _temp = heroDekaronRefTable[id] as HeroDekaron;
        if (_temp != null)
        {
            // The highest difficulty equals the number of entries in stepList; for example, a hero
            // row with five steps reports 5.
            return _temp.stepList.Count;
        }
        return 0;
    }
    /// <summary>
    /// 获取英雄最大积分
    /// </summary>
    /// <returns>积分上限</returns>
    public int GetHeroMaxPoint()
    {
        // The cap equals the number of hero rows loaded. With 12 rows it is 12, and it is 0 before
        // the load callback fills the table or after a failed load.
        return heroDekaronRefTable.Count;
    }

    //===================================
    //西天取经英雄星星奖励配置表
    //===================================
    public void InitHeroStarRewardRefTable()
    {
        pendings++;
        heroStarRewardRefTable.Clear();
        // Star reward rows come from the "heroStarReward" file, keyed by id.
        AssetMng.instance.LoadAsset<HeroStarRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "heroStarReward" + extension, delegate (HeroStarRewardRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    heroStarRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取英雄星星奖励配置表
    /// </summary>
    /// <param name="_id">配置ID</param>
    /// <returns>星星奖励配置表</returns>
    public HeroStarRewardRef GetHeroStarRewardRef(int _id)
    {
        // Unknown ids are logged and yield null.
        if (!heroStarRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("heroStarRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return heroStarRewardRefTable[_id] as HeroStarRewardRef;
    }
    public FDictionary GetHeroStarRewardRefTable()
    {
        return heroStarRewardRefTable;
    }

    //===================================
    //西天取经英雄任务
    //===================================
    public void InitHeroExpeditionRefTable()
    {
        pendings++;
        heroExpeditionRefTable.Clear();
        // Expedition tasks are read from the "expedition_task" file and keyed by task id.
        AssetMng.instance.LoadAsset<HeroExpeditionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "expedition_task" + extension, delegate (HeroExpeditionRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    heroExpeditionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// 获取英雄任务数据
    /// </summary>
    /// <param name="_heroTaskID">任务ID</param>
    /// <returns>任务数据</returns>
    public HeroExpeditionRef GetHeroTaskRef(int _heroTaskID)
    {
        // Returns null without logging for an unknown task id.
        if (heroExpeditionRefTable.ContainsKey(_heroTaskID))
        {
            return heroExpeditionRefTable[_heroTaskID] as HeroExpeditionRef;
        }
        return null;
    }

    //===================================
    // 英雄武魂
    //===================================
    public void InitHeroMasteryRefTable()
    {
        pendings++;
        heroMasteryRefTable.Clear();

        // Same load pattern, reading "HeroMastery" rows and keying them by id.
        AssetMng.instance.LoadAsset<HeroMasteryRefTable>(AssetMng.GetPathWithoutExtension("Config/",
                AssetPathType.PersistentDataPath) + "HeroMastery" + extension,
            delegate (HeroMasteryRefTable x, EResult y)
            {
                pendings--;
                if (y == EResult.Succeed)
                {
                    for (int i = 0; i < x.infoList.Count; i++)
                    {
                        heroMasteryRefTable[x.infoList[i].id] = x.infoList[i];
                    }
                }
            });
    }

    /// <summary>
    /// 获取英雄武魂数据
    /// </summary>
    /// <param name="_heroTaskID">武魂ID</param>
    /// <returns>武魂数据</returns>
    public HeroMasteryRef GetHeroMasteryRef(int _heroTaskID)
    {
        // Despite the parameter name, the argument is a mastery row id; returns null without
        // logging when absent.
        if (heroMasteryRefTable.ContainsKey(_heroTaskID))
        {
            return heroMasteryRefTable[_heroTaskID] as HeroMasteryRef;
        }

        return null;
    }

    /// <summary>
    /// 取得武魂表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetHeroMasteryRefTable()
    {
        // Returns the id-keyed mastery table filled by InitHeroMasteryRefTable.
        return heroMasteryRefTable;
    }

}
