/*
 * Loads the config tables from the Config/ folder under the persistent data path and answers
 * lookups on them. Each Init method raises pendings, clears its table, and starts an AssetMng
 * load. The load's callback lowers pendings and, on success, stores every row under its key, where
 * a later row with the same key replaces an earlier one. Most keyed getters log an error and
 * return null for a missing key. Other getters scan all values for a matching field, and a few
 * tables get a second index (by scene, position or normal level) filled in the same callback.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartAssetBundle;

public partial class ConfigMng
{
    /// <summary>
    /// Returns the first row, in enumeration order, whose range holds the rank: rankLeveEleven
    /// &lt;= _rank &lt; rankLeveTwelve, with the lower bound inclusive and the upper bound
    /// exclusive. For example, with rows 1–10 and 10–20, rank 10 falls to the second row. Returns
    /// null when no row holds the rank.
    /// </summary>
    public ArenaRewardRef GetArenaRewardRef(int _rank)
    {
        foreach(object _obj in arenaRewardRefTable.Values)
        {
            ArenaRewardRef info = _obj as ArenaRewardRef;

            if(_rank > info.rankLeveTwelve)
            {
                continue;
            }

            if(info.rankLeveEleven <= _rank && _rank < info.rankLeveTwelve)
            {
                return info;
            }
        }

        return null;
    }

    public void InitActivereMinderRefTable()
    {
        // The path is the persistent Config/ folder plus the file name and extension; the rows are
        // keyed by id.
        pendings ++;
        activereMinderRefTable.Clear();
        AssetMng.instance.LoadAsset<ActivereMinderRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Activereminder" + extension, 
                                                            (_table,_result)=>
                                                            {
                                                                // pendings is lowered before the result is checked,
                                                                // so a failed load still counts as finished and
                                                                // leaves the table empty.
                                                                pendings --;
                                                                if(_result == EResult.Success)
                                                                {
                                                                    for(int i = 0 ; i < _table.infoList.Count ; i++)
                                                                    {
                                                                        activereMinderRefTable[_table.infoList[i].id] = _table.infoList[i];
                                                                    }
                                                                }
                                                            });
    }

    public ActivereMinderRef GetActivereMinderRef(int _id)
    {
        // A missing id logs an error and returns null rather than throwing, so callers must test
        // the result.
        if( !activereMinderRefTable.ContainsKey(_id) )
        {
            Debug.LogError("activereMinderRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return activereMinderRefTable[_id] as ActivereMinderRef;
    }

    /// <summary>
    /// Returns the live table itself. Anything a caller changes in it is seen by every later
    /// lookup.
    /// </summary>
    public FDictionary GetActivereMinderRefTable()
    {
        return activereMinderRefTable;
    }

    public void InitAdventureStoreRefTable()
    {
        pendings ++;
        adventureStoreRefTable.Clear();
        AssetMng.instance.LoadAsset<AdventureStoreRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "adventureStore" + extension, 
                                                            (_table,_result)=>
        {
            pendings --;
            if(_result == EResult.Success)
            {
                for (int i = 0; i < _table.infoList.Count; i++)
                {
                    // The key is itemid, not id, so GetAdventureStoreRef takes an item id. Two
                    // rows with the same itemid leave only the later one.
                    adventureStoreRefTable[_table.infoList[i].itemid] = _table.infoList[i];
                }
            }
        });
    }

    public AdventureStoreRef GetAdventureStoreRef(int itemid)
    {
        if (!adventureStoreRefTable.ContainsKey(itemid))
        {
            Debug.LogError("adventureStoreRefTable 中找不到索引为" + itemid + "的配置!");
            return null;
        }

        return adventureStoreRefTable[itemid] as AdventureStoreRef;
    }

    public FDictionary GetAdventureStoreRefTable()
    {
        return adventureStoreRefTable;
    }

    public void InitBattleFieldRefTable()
    {
        pendings++;
        battleFieldRefTable.Clear();
        AssetMng.instance.LoadAsset<BattleFieldRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "BattleField" + extension, 
                                                            (_table,_result)=>
        {
            pendings --;
            if(_result == EResult.Success)
            {
                for (int i = 0; i < _table.infoList.Count; i++)
                {
                    battleFieldRefTable[_table.infoList[i].id] = _table.infoList[i];
                }
            }
        });
    }

    public BattleFieldRef GetBattleFieldRef(int _id)
    {
        if (!battleFieldRefTable.ContainsKey(_id))
        {
            Debug.LogError("battleFieldRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return battleFieldRefTable[_id] as BattleFieldRef;
    }

    /// <summary>
    /// A linear scan for the first row whose warScence equals the scene id, in enumeration order;
    /// null when none matches.
    /// </summary>
    public BattleFieldRef GetBattleRefBySceneId(int _sceneID)
    {
        foreach (BattleFieldRef battleRef in battleFieldRefTable.Values)
        {
            if (battleRef.warScence == _sceneID)
                return battleRef;
        }

        return null;
    }

    /// <summary>
    /// Returns the live battle field table, keyed by id.
    /// </summary>
    public FDictionary GetBattleFieldRefTable()
    {
        return battleFieldRefTable;
    }

    public void InitBuyGoldRefTable()
    {
        pendings++;
        buyGoldRefTable.Clear();
        AssetMng.instance.LoadAsset<BuyGoldRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "buyGold" + extension, 
                                                            (_table,_result)=>
        {
            pendings --;
            if(_result == EResult.Success)
            {
                for (int i = 0; i < _table.infoList.Count; i++)
                {
                    // Rows are keyed by id, and GetBuyGoldRef takes that same id.
                    buyGoldRefTable[_table.infoList[i].id] = _table.infoList[i];
                }
            }
        });
    }

    public BuyGoldRef GetBuyGoldRef(int _id)
    {
        if (!buyGoldRefTable.ContainsKey(_id))
        {
            Debug.LogError("buyGoldRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return buyGoldRefTable[_id] as BuyGoldRef;
    }

    public void InitPrivateBossRefTable()
    {
        pendings++;
        privateBossRefTable.Clear();
        // Loads the bossdekaron file into privateBossRefTable, keyed by each row's id.
        AssetMng.instance.LoadAsset<BossDekaronRefTable>( AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "bossdekaron" + extension, 
                                                            (_table,_result)=>
        {
            pendings --;
            if(_result == EResult.Success)
            {
                for (int i = 0; i < _table.infoList.Count; i++)
                {
                    privateBossRefTable[_table.infoList[i].id] = _table.infoList[i];
                }
            }
        });
    }

    public FDictionary GetPrivateBoss()
    {
        return privateBossRefTable;
    }

    public BossDekaronRef GetPrivateBossRef(int _itemId)
    {
        // Visits keys 1 to Count in turn (i + 1) and returns the first row whose needitem equals
        // _itemId, or null. It relies on the ids running from 1 to Count with no gaps.
        for(int i = 0; i < privateBossRefTable.Count; ++i)
        {
            BossDekaronRef _ref = privateBossRefTable[i + 1] as BossDekaronRef;
            if(_ref.needitem == _itemId)
            {
                return _ref;
            }
        }
        return null;
    }


	#region 大转盘

	public void InitBigLuckWheelRefTable()
	{
		pendings ++;
		bigLuckWheelRefTable.Clear();
		// Loads the luckWheel file into bigLuckWheelRefTable, keyed by id.
		AssetMng.instance.LoadAsset<BigLuckWheelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "luckWheel" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						bigLuckWheelRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public BigLuckWheelRef GetBigLuckWheelRef(int _id)
	{
		if (!bigLuckWheelRefTable.ContainsKey(_id))
		{
			Debug.LogError("bigLuckWheelRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return bigLuckWheelRefTable[_id] as BigLuckWheelRef;
	}

	/// <summary>
	/// 根据配置表中转盘类型，返回用于转动的转盘列表
	/// </summary>
	/// <returns>用于转动的转盘列表</returns>
	/// <param name="_type">转盘类型.</param>
	public List<BigLuckWheelRef> GetBigLuckWheelRefListByType(PlayCircleType _type)
	{
		// A new list on each call, so callers may sort or change it without touching the table.
		List<BigLuckWheelRef> _list = new List<BigLuckWheelRef>();

		foreach(BigLuckWheelRef _ref in bigLuckWheelRefTable.Values)
		{
			// A row is kept when its int wheelType equals the enum value cast to int.
			if(_ref.wheelType == (int)_type)
			{
				_list.Add(_ref);
			}
		}
		// Sorting by id makes the wheel order independent of dictionary order; ids 7, 3 and 5 come
		// out as 3, 5 and 7.
		_list.Sort(BigLuckWheelRefSort);

		return _list;
	}

	protected int BigLuckWheelRefSort(BigLuckWheelRef _e1, BigLuckWheelRef _e2)
	{
		// Subtraction works as an ascending comparer while ids stay small enough that their
		// difference fits in an int.
		return _e1.id - _e2.id;
	}

	#endregion

	#region 阵营

	public void InitCampRefTable()
	{
		pendings ++;
		campRefTable.Clear();
		AssetMng.instance.LoadAsset<CampRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "CampConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Keyed by campId, which is the key GetCampRef takes.
						campRefTable[_table.infoList[i].campId] = _table.infoList[i];
					}
				}
			});
	}

	public CampRef GetCampRef(int _id)
	{
		if (!campRefTable.ContainsKey(_id))
		{
			Debug.LogError("campRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return campRefTable[_id] as CampRef;
	}

	#endregion

	#region 创建游戏

	public void InitCreateSettingRefTable()
	{
		pendings ++;
		createSettingRefTable.Clear();
		AssetMng.instance.LoadAsset<CreateSettingRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "createSetting" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Rows are keyed by id, and GetCreateSettingRef reads them back by that
						// id.
						createSettingRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public CreateSettingRef GetCreateSettingRef(int _id)
	{
		if (!createSettingRefTable.ContainsKey(_id))
		{
			Debug.LogError("createSettingRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return createSettingRefTable[_id] as CreateSettingRef;
	}

	#endregion

	#region 外观

	public void InitCosmeticRefTable()
	{
		pendings ++;
		cosmeticRefTable.Clear();
		// The dressConfig file fills cosmeticRefTable, keyed by id.
		AssetMng.instance.LoadAsset<DressConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dressConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						cosmeticRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public DressConfigRef GetCosmeticRef(int _id)
	{
		// Unlike most getters here, a missing id returns null with no error log.
		if ( cosmeticRefTable.ContainsKey(_id) )
		{
			return cosmeticRefTable[_id] as DressConfigRef;
		}

        return null;
	}

	/// <summary>
	/// 只支持 Battle2System.Resource.Dress 系列
	/// </summary>
	/// <returns>The cosmetic ref by I.</returns>
	/// <param name="_itemID">Item I.</param>
	public DressConfigRef GetCosmeticRefByItemID(int _itemID)
	{
		// A linear scan for the first row whose dressItem equals the item id; null when none
		// matches.
		foreach(DressConfigRef _ref in cosmeticRefTable.Values)
		{
			if(_ref.dressItem == _itemID)
				return _ref;
		}

		return null;
	}

	public FDictionary GetCosmeticRefTable()
	{
		return cosmeticRefTable;
	}
	#endregion

	#region 阵营活动

	public void InitCampActRefTable()
	{
		pendings ++;
		campActRefTable.Clear();
		AssetMng.instance.LoadAsset<CampActivityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "campactivity" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0;  i < _table.infoList.Count;  i++)
					{
						campActRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// Gets the camp activity reference list.
	/// </summary>
	/// <returns>The camp activity reference list.</returns>
	/// <param name="_camp">Camp.</param>
	public List<CampActivityRef> GetCampActRefList(int _camp)
	{
		// A new list on each call with every row whose campId equals _camp. It is left in
		// dictionary order, not sorted, and is empty when no row matches.
		List<CampActivityRef> _list = new List<CampActivityRef>();
		foreach(CampActivityRef _ref in campActRefTable.Values)
		{
			if(_ref.campId == _camp)
			{
				_list.Add(_ref);
			}
		}

		return _list;
	}
	public FDictionary GetCampActRefTable()
	{
		return campActRefTable;
	}
    #endregion

    #region 狂欢绿装

    public void InitCarnivalLevelRefTable()
    {
        pendings++;
        carnivalLevelRefTable.Clear();
        // The four Carnival tables (Level, Warfare, Hero, Gs) load the same way, each from its own
        // file and keyed by id.
        AssetMng.instance.LoadAsset<CarnivalLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Level" + extension,
            (_table, _result) =>
            {
                pendings--;
                if (_result == EResult.Success)
                {
                    for (int i = 0; i < _table.infoList.Count; i++)
                    {
                        carnivalLevelRefTable[_table.infoList[i].id] = _table.infoList[i];
                    }
                }
            });
    }

    public CarnivalLevelRef GetCarnivalLevelRef(int _id)
    {
        if (!carnivalLevelRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalLevelRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return carnivalLevelRefTable[_id] as CarnivalLevelRef;
    }
	/// <summary>
	/// Returns the live Carnival_Level table, not a copy.
	/// </summary>
	public FDictionary GetCarnivalLevelRefTable()
    {
        return carnivalLevelRefTable;
    }

    #endregion

    #region 狂欢战力

    public void InitCarnivalWarfareRefTable()
    {
        pendings++;
        carnivalWarfareRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalWarfareRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Warfare" + extension,
            (_table, _result) =>
            {
                pendings--;
                if (_result == EResult.Success)
                {
                    for (int i = 0; i < _table.infoList.Count; i++)
                    {
                        carnivalWarfareRefTable[_table.infoList[i].id] = _table.infoList[i];
                    }
                }
            });
    }

    public CarnivalWarfareRef GetCarnivalWarfareRef(int _id)
    {
        if (!carnivalWarfareRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalWarfareRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return carnivalWarfareRefTable[_id] as CarnivalWarfareRef;
    }
	/// <summary>
	/// Returns the live Carnival_Warfare table, not a copy.
	/// </summary>
	public FDictionary GetCarnivalWarfareRefTable()
    {
        return carnivalWarfareRefTable;
    }

    #endregion

    #region 狂欢活动英雄

    public void InitCarnivalHeroRefTable()
    {
        pendings++;
        carnivalHeroRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalHeroRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Hero" + extension,
            (_table, _result) =>
            {
                pendings--;
                if (_result == EResult.Success)
                {
                    for (int i = 0; i < _table.infoList.Count; i++)
                    {
                        carnivalHeroRefTable[_table.infoList[i].id] = _table.infoList[i];
                    }
                }
            });
    }

    public CarnivalHeroRef GetCarnivalHeroRef(int _id)
    {
        if (!carnivalHeroRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalHeroRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return carnivalHeroRefTable[_id] as CarnivalHeroRef;
    }
	/// <summary>
	/// Returns the live Carnival_Hero table, not a copy.
	/// </summary>
	public FDictionary GetCarnivalHeroRefTable()
    {
        return carnivalHeroRefTable;
    }

    #endregion

    #region 狂欢高级礼包

    public void InitCarnivalGsRefTable()
    {
        pendings++;
        carnivalGsRefTable.Clear();
        AssetMng.instance.LoadAsset<CarnivalGsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Carnival_Gs" + extension,
            (_table, _result) =>
            {
                pendings--;
                if (_result == EResult.Success)
                {
                    for (int i = 0; i < _table.infoList.Count; i++)
                    {
                        carnivalGsRefTable[_table.infoList[i].id] = _table.infoList[i];
                    }
                }
            });
    }

    public CarnivalGsRef GetCarnivalGsRef(int _id)
    {
        if (!carnivalGsRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalGsRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return carnivalGsRefTable[_id] as CarnivalGsRef;
    }
	/// <summary>
	/// Returns the live Carnival_Gs table, not a copy.
	/// </summary>
	public FDictionary GetCarnivalGsRefTable()
    {
        return carnivalGsRefTable;
    }

    #endregion


	#region 试衣间

	public void InitFittingRoom()
	{
		pendings ++;
		dressSuitTable.Clear();
		// The dressSuit file fills dressSuitTable, keyed by suit id.
		AssetMng.instance.LoadAsset<DressSuitRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dressSuit" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						dressSuitTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}


	public DressSuitRef GetSuitIDData( int _id )
	{
		// A missing suit id returns null with no error log.
		if ( dressSuitTable.ContainsKey(_id) )
		{
			return dressSuitTable[_id] as DressSuitRef;
		}

		return null;
	}

	public FDictionary GetAllFittingData()
	{
		return dressSuitTable;
	}

	#endregion

	#region 每日登录

	public void InitDailyRewardRefTable()
	{
		pendings ++;
		dailyRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<DailyRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dailyReward" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Keyed by day, not id, so GetDailyRewardRef takes a day number. A
						// repeated day keeps the later row.
						dailyRewardRefTable[_table.infoList[i].day] = _table.infoList[i];
					}
				}
			});
	}

	public DailyRewardRef GetDailyRewardRef(int _day)
	{
		if (!dailyRewardRefTable.ContainsKey(_day))
		{
			Debug.LogError("dailyRewardRefTable 中找不到索引为" + _day + "的配置!");
			return null;
		}

		return dailyRewardRefTable[_day] as DailyRewardRef;
	}

	public FDictionary GetDailyRewardRefTable()
	{
		return dailyRewardRefTable;
	}

	#endregion

	#region diamond钻石

	public void InitDiamondRefTable()
	{
		pendings ++;
		diamondRefTable.Clear();
        // Both indexes are cleared first, so a reload does not append to the old position lists.
        diamondLevRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamond" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						diamondRefTable[_table.infoList[i].id] = _table.infoList[i];
                        // The second index maps diamondPosition to its rows in file order. Rows A
                        // (position 1), B (position 2) and C (position 1) give 1 → [A, C] and 2 →
                        // [B].
                        if(!diamondLevRefTable.ContainsKey(_table.infoList[i].diamondPosition))
                        {
                            diamondLevRefTable[_table.infoList[i].diamondPosition] = new List<DiamondRef>();
                        }
                        List<DiamondRef> levDiamond = diamondLevRefTable[_table.infoList[i].diamondPosition] as List<DiamondRef>;
                        levDiamond.Add(_table.infoList[i]);
					}
				}
			});
	}

	public DiamondRef GetDiamondRef(int _id)
	{
		if (!diamondRefTable.ContainsKey(_id))
		{
			Debug.LogError("diamondRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return diamondRefTable[_id] as DiamondRef;
	}

    /// <summary>
    /// Returns the stored list itself, or null with no log for a position that has no rows.
    /// </summary>
    public List<DiamondRef> GetLevDiamondList(int _pos)
    {
        if(diamondLevRefTable.ContainsKey(_pos))
        {
            return diamondLevRefTable[_pos] as List<DiamondRef>;
        }
        return null;
    }

	#endregion

	#region diamond钻石 等级

	public void InitDiamondExpRefTable()
	{
		pendings ++;
		diamondExpRefTable.Clear();
		AssetMng.instance.LoadAsset<DiamondExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamondExp" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Keyed by diamondLv, so GetDiamondExpRef takes a level.
						diamondExpRefTable[_table.infoList[i].diamondLv] = _table.infoList[i];
					}
				}
			});
	}

	public DiamondExpRef GetDiamondExpRef(int _lv)
	{
		if (!diamondExpRefTable.ContainsKey(_lv))
		{
			Debug.LogError("diamondExpRefTable 中找不到索引为" + _lv + "的配置!");
			return null;
		}

		return diamondExpRefTable[_lv] as DiamondExpRef;
	}

	#endregion

	#region 副本章节

	public void InitDungenChapterRefTable()
	{
		pendings ++;
		dungenChapterRefTable.Clear();
		AssetMng.instance.LoadAsset<DungeonChapterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenChapter" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						dungenChapterRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public DungeonChapter GetDungeonChapterRef(int _id)
	{
		if (!dungenChapterRefTable.ContainsKey(_id))
		{
			Debug.LogError("dungenChapterRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return dungenChapterRefTable[_id] as DungeonChapter;
	}

	/// <summary>
	/// Returns the first chapter whose idList contains the dungeon group id, in enumeration order;
	/// null when no chapter lists it.
	/// </summary>
	public DungeonChapter GetDungeonChapter( int _dunGroupId )
	{
		foreach(DungeonChapter _info in dungenChapterRefTable.Values)
		{
			if(_info.idList.Contains(_dunGroupId))
			{
				return _info;
			}
		}

		return null;
	}


	public FDictionary GetDungeonChapterRefTable()
	{
		return dungenChapterRefTable;
	}

	/// <summary>
	/// Builds a new FDictionary, keyed by id, of the chapters whose diff cast to int equals _diff.
	/// The source table is left as it is.
	/// </summary>
	public FDictionary GetDungenChapterDiff(int _diff)
	{
		FDictionary _srcTable = new FDictionary();

		foreach(DungeonChapter _info in dungenChapterRefTable.Values)
		{
			if((int)_info.diff == _diff)
			{
				_srcTable[_info.id] = _info;
			}
		}

		return _srcTable;
	}

	#endregion

	#region 副本奖励

	public void InitDungenRewardRefTable()
	{
		pendings ++;
		dungenRewardRefTable.Clear();
		AssetMng.instance.LoadAsset<DungenrewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenreward" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						dungenRewardRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public DungenrewardRef GetDungenrewardRef(int _id)
	{
		if (!dungenRewardRefTable.ContainsKey(_id))
		{
			Debug.LogError("dungenRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		return dungenRewardRefTable[_id] as DungenrewardRef;
	}

	/// <summary>
	/// Splits the rows by id. true gives the rows with id &lt;= 3 and false the rest; ids 1 to 5
	/// give [1, 2, 3] or [4, 5], in dictionary order.
	/// </summary>
	public List<DungenrewardRef> GetDungenreward( bool _isNeed )
	{
		List<DungenrewardRef> _list = new List<DungenrewardRef>();

		foreach(DungenrewardRef _info in dungenRewardRefTable.Values)
		{
			if(_isNeed)
			{
				if(_info.id <= 3)
				{
					_list.Add(_info);
				}
			}
			else
			{
				if(_info.id > 3)
				{
					_list.Add(_info);
				}
			}
		}
		return _list;
	}

	#endregion

	#region 副本

	public void InitDungeonGroupRefTable()
	{
		pendings ++;
		dungeonGroupRefTable.Clear();
		AssetMng.instance.LoadAsset<DungeonGroupRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenGroupConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						dungeonGroupRefTable[_table.infoList[i].id] = _table.infoList[i];
                        // The second index is by normalLev and is read by
                        // GetDungeonGroupRefFormNormal. A later row with the same normalLev
                        // replaces the earlier one.
                        dungeonGroupTable[_table.infoList[i].normalLev] = _table.infoList[i];
					}
				}
			});
	}

	public DungeonGroupRef GetDungeonGroupRef(int _id)
	{
		if (!dungeonGroupRefTable.ContainsKey(_id))
		{
			Debug.LogError("dungeonGroupRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return dungeonGroupRefTable[_id] as DungeonGroupRef;
	}
    public DungeonGroupRef GetDungeonGroupRefFormNormal(int _normalLev)
    {
        // A missing normal level logs an error and returns null.
        if (!dungeonGroupTable.ContainsKey(_normalLev))
        {
            Debug.LogError("dungeonGroupTable 中找不到索引为" + _normalLev + "的配置!");
            return null;
        }

        return dungeonGroupTable[_normalLev] as DungeonGroupRef;
    }

	public FDictionary GetDungeonGroupRefTable()
	{
		return dungeonGroupRefTable;
	}

	#endregion

	#region 剧情副本

	public void InitStoryDungeonRefTable()
	{
		pendings ++;
		storyDungeonRefTable.Clear();
		// The storyConfig file fills storyDungeonRefTable, keyed by id.
		AssetMng.instance.LoadAsset<StoryDungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "storyConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						storyDungeonRefTable[_table.infoList[i].id] = _table.infoList[i];
					}
				}
			});
	}

	public StoryDungeonRef GetStoryDungeonRef(int _id)
	{
		if (!storyDungeonRefTable.ContainsKey(_id))
		{
			Debug.LogError("storyDungeonRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return storyDungeonRefTable[_id] as StoryDungeonRef;
	}

	public FDictionary GetStoryDungeonRefTable()
	{
		return storyDungeonRefTable;
	}

	#endregion

	#region 副本场景

	public void InitDungeonRefTable()
	{
		pendings ++;
		dungeonRefTable.Clear();
		dungeonSceneTypeTable.Clear();
		AssetMng.instance.LoadAsset<DungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						dungeonRefTable[_table.infoList[i].id] = _table.infoList[i];
						// The second index maps dungeonScene to its row for lookups by scene id.
						// When two dungeons share a scene, the later row is kept.
						dungeonSceneTypeTable[_table.infoList[i].dungeonScene] = _table.infoList[i];

					}
				}
			});
	}

	public DungeonRef GetDungeonRef(int _id)
	{
		if (!dungeonRefTable.ContainsKey(_id))
		{
			Debug.LogError("dungeonRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return dungeonRefTable[_id] as DungeonRef;
	}

	//DungonDungonWindow page内 根据sceneID获取DungeonRef 
	public DungeonRef GetDungeonSceneTypeRef(int _sceneID)
	{
		// A scene with no dungeon logs an error and returns null.
		if (!dungeonSceneTypeTable.ContainsKey(_sceneID))
		{
			Debug.LogError("dungeonSceneTypeTable 中找不到索引为" + _sceneID + "的配置!");
			return null;
		}
		
		return dungeonSceneTypeTable[_sceneID] as DungeonRef;
	}

	#endregion

	#region 爬塔

	public void InitBoxingClubRefTable()
	{
		pendings ++;
		boxingClubRefTable.Clear();
		boxingClubRefSceneTable.Clear();
		AssetMng.instance.LoadAsset<BoxingClubRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "boxingClub" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Each floor is stored twice, by id for GetBoxingClubRef and by sceneId
						// for GetBoxingClubSceneRef.
						boxingClubRefTable[_table.infoList[i].id] = _table.infoList[i];
						boxingClubRefSceneTable[_table.infoList[i].sceneId] = _table.infoList[i];
					}
				}
			});
	}

	public void InitAbyssBoxRefTable()
	{
		pendings ++;
		abyssBoxRefTable.Clear();
		abyssBoxRefSceneTable.Clear();
		AssetMng.instance.LoadAsset<AbyssBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "abyssBox" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Each box row is indexed by id and by sceneId, and only the scene index
						// is read by the getter below.
						abyssBoxRefTable[_table.infoList[i].id] = _table.infoList[i];
						abyssBoxRefSceneTable[_table.infoList[i].sceneId] = _table.infoList[i];
					}
				}
			});
	}

	/// <summary>
	/// 场景的深渊宝箱，没有为null
	/// </summary>
	public AbyssBoxRef GetAbyssBoxRefBySceneID(int _sceneID)
	{
		// Reads the scene index directly, with no ContainsKey check or error log.
		return abyssBoxRefSceneTable[_sceneID] as AbyssBoxRef;
	}

	/// <summary>
	/// 爬塔第_id层，没有为null
	/// </summary>
	public BoxingClubRef GetBoxingClubRef(int _id)
	{
		// Reads the floor index directly, unlike GetBoxingClubSceneRef, which checks the key and
		// logs.
		return boxingClubRefTable[_id] as BoxingClubRef;
	}

	public FDictionary GetBoxingClubRefTable()
	{
		return boxingClubRefTable;
	}

	//根据场景ID获取爬塔关卡
	public BoxingClubRef GetBoxingClubSceneRef(int _sceneID)
	{
		if (!boxingClubRefSceneTable.ContainsKey(_sceneID))
		{
			Debug.LogError("boxingClubRefSceneTable 中找不到索引为" + _sceneID + "的配置!");
			return null;
		}

		return boxingClubRefSceneTable[_sceneID] as BoxingClubRef;
	}

	#endregion

#region 碎片合成

	public void InitDebrisRefTable()
	{
		pendings ++;
		debrisRefTable.Clear();
		AssetMng.instance.LoadAsset<DebrisRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "debrisConfig" + extension, 
			(_table,_result)=>
			{
				pendings --;
				if(_result == EResult.Success)
				{
					for (int i = 0; i < _table.infoList.Count; i++)
					{
						// Keyed by debrisId. The two lookups below scan the values instead,
						// matching debrisItemId or targetItemId.
						debrisRefTable[_table.infoList[i].debrisId] = _table.infoList[i];
					}
				}
			});
	}

	public DebrisRef GetDebrisRefById(int _id)
	{
		// Iterates the keys and indexes back into the table for each one. Returns the first row
		// whose debrisItemId matches, or null.
		foreach(object _obj in debrisRefTable.Keys)
		{
			DebrisRef _ref = debrisRefTable[_obj] as DebrisRef;
			if(_ref.debrisItemId == _id)
			{
				return _ref;
			}
		}
	
		return null;
	}

	public DebrisRef GetDebrisRefByItemId(int _itemID)
	{
		foreach(object _obj in debrisRefTable.Keys)
		{
			// The same scan, but it matches targetItemId and returns the first such row, or null.
			DebrisRef _ref = debrisRefTable[_obj] as DebrisRef;
			if(_ref.targetItemId == _itemID)
			{
				return _ref;
			}
		}
		
		return null;
	}

	#endregion

    #region Donation
    public void InitGuildDonateRefTable()
    {
        pendings++;
        guildDonateRefTable.Clear();
        // The Donation file fills guildDonateRefTable, keyed by id.
        AssetMng.instance.LoadAsset<DonationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Donation" + extension,
            (_table, _result) =>
            {
                pendings--;
                if (_result == EResult.Success)
                {
                    for (int i = 0; i < _table.infoList.Count; i++)
                    {
                        guildDonateRefTable[_table.infoList[i].id] = _table.infoList[i];
                    }
                }
            });
    }

    public DonationRef GetDonationRef(int _id)
    {
        // A missing id returns null with no error log.
        if(guildDonateRefTable.ContainsKey(_id))
        {
            return guildDonateRefTable[_id] as DonationRef;
        }
        return null;
    }
    #endregion
}
