/*
 * Loads configuration tables from files under the persistent-data "Config/" folder, indexes their
 * rows into keyed tables, and offers lookups over those tables plus star-level helpers over
 * starPropertyRefList. Each Init method clears its own table, increments pendings, and asks
 * AssetMng to load one file. The callback decrements pendings whether or not the load succeeded,
 * so the counter drops back even on failure. Rows are copied into the table only on success.
 * Lookups return null, or 0 or NONE, when a key is absent, and most of them also log an error, so
 * an Init call must complete before its lookups give results.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class ConfigMng
{
    #region 公会升星

    /// <summary>
    /// Builds a multi-line attribute text for the highest configured star level that _starNum has
    /// reached. It maps _starNum to that level with GetCurStarNumLv, then reads that level's
    /// property list. It returns an empty string when _starNum is below every configured level,
    /// because the level is then 0 and the loop is skipped.
    /// </summary>
    public string GetStarAttri(int _starNum)
    {
        int _curStar = GetCurStarNumLv(_starNum);
        string _str = string.Empty;
        if (_curStar > 0)
        {
            StarPropertyRef _starpropref = GetStarPropertyRef(_curStar);
            // Each property adds one line of the form stats + "+" + growsValue + "\n". For
            // example, two properties with growths 50 and 12 give two lines, each ending in a
            // newline, including the last one.
            for (int i = 0; i < _starpropref.propList.Count; i++)
            {
                string state = Instance.GetAttributeTypeRef(_starpropref.propList[i].tag).stats;
                string increase = _starpropref.propList[i].growsValue.ToString();
                _str = _str + state + "+" + increase + "\n";
            }

        }

        return _str;
    }


    /// <summary>
    /// Returns the largest configured starNum that does not exceed _starNum, or 0 if none
    /// qualifies. For example, with levels 5, 10 and 20 and _starNum 12: 5 is taken first, then 10
    /// replaces it, and 20 fails the first test, so the result is 10. The list does not need to be
    /// sorted, because every qualifying entry is compared against the running maximum.
    /// </summary>
    public int GetCurStarNumLv(int _starNum)
    {
        int _num = 0;
        for (int i = 0; i < starPropertyRefList.Count; i++)
        {
            // The second test keeps _num at the highest qualifying starNum seen so far. A
            // duplicate starNum just reassigns the same value.
            if (_starNum >= starPropertyRefList[i].starNum && (_num <= starPropertyRefList[i].starNum))
            {
                _num = starPropertyRefList[i].starNum;
            }
        }

        return _num;

    }

    /// <summary>
    /// Finds the smallest configured starNum strictly above _curStarNum and returns its row, or
    /// null when no higher level exists. For example, with levels 5, 10 and 20 and _curStarNum 10:
    /// only 20 passes, so the row for 20 is returned. With _curStarNum 20, nothing passes and the
    /// result is null.
    /// </summary>
    public StarPropertyRef GetNextStartRef(int _curStarNum)
    {
        StarPropertyRef _ref = null;
        int _num = 0;
        for (int i = 0; i < starPropertyRefList.Count; i++)
        {
            // _num == 0 means no candidate has been found yet, so the first higher level is always
            // accepted. After that, a level only replaces _num if it is not larger than it, which
            // keeps the minimum.
            if (_curStarNum < starPropertyRefList[i].starNum && (_num >= starPropertyRefList[i].starNum || _num == 0)) //有可升星级
            {
                _num = starPropertyRefList[i].starNum;

            }
        }

        // A positive _num here is always greater than _curStarNum, so the row lookup only happens
        // when a next level was actually found.
        if (_num > 0 && _curStarNum != _num)
        {
            _ref = GetStarPropertyRef(_num);

        }

        return _ref;
    }

    /// <summary>
    /// Comparison for sorting StarPropertyRef rows in ascending starNum order. It returns a
    /// negative value when the first row has fewer stars, zero when the star counts are equal, and
    /// a positive value otherwise.
    /// </summary>
    protected int SortRef(StarPropertyRef _ref1, StarPropertyRef _ref2)
    {
        return _ref1.starNum - _ref2.starNum;
    }

   
    #endregion



    #region 任务

    /// <summary>
    /// Fills four structures from one task file. taskConfigTable holds the task rows.
    /// dailyTaskRefList holds the kill-monster steps. startTaskDic groups each task's first step by
    /// the NPC it is taken from. startTaskDicByType holds one first step per task type.
    /// </summary>
    public void InitTaskConfigTable()
    {
        pendings++;
        // All four structures are emptied before the load starts. Until the callback runs, every
        // task lookup misses.
        taskConfigTable.Clear();
        dailyTaskRefList.Clear();
        startTaskDic.Clear() ;
        startTaskDicByType.Clear();
        AssetMng.instance.LoadAsset<TaskConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "TaskConfig" + extension, (x, y) => {
            pendings--;
            if(y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before the row is stored and before its steps are
                    // read below.
                    x.infoList[i].InitData();
                    // Rows are stored by task id. A repeated id replaces the earlier row.
                    taskConfigTable[x.infoList[i].task] = x.infoList[i];

                    for (int j = 0; j < x.infoList[i].stepList.Count; j++)
                    {
                        // Kill-monster steps from every task are collected here, keyed by the
                        // step's own task field. A later step with the same key overwrites an
                        // earlier one.
                        if (x.infoList[i].stepList[j].sort == TaskType.KillMonster)
                        {
                            dailyTaskRefList[x.infoList[i].stepList[j].task] = x.infoList[i].stepList[j];
                        }

                    }

                    // Step 1 is the step the task starts from. Tasks without a step 1 are left out
                    // of the NPC and type indexes.
                    TaskStepRef stepRef = x.infoList[i].GetTaskStepRef(1);
                    if (stepRef != null)
                    {
                        int npcID = stepRef.takeFromNpc.npcID;
                        TaskType type = stepRef.sort;
                        // Each NPC's list is created the first time one of its starting steps
                        // appears. Steps are then appended in file order.
                        if (!startTaskDic.ContainsKey(npcID))
                        {
                            startTaskDic[npcID] = new List<TaskStepRef>();
                        }
                       List<TaskStepRef> stepRefList = startTaskDic[npcID] as List<TaskStepRef>;

                        if (!startTaskDicByType.ContainsKey(npcID))
                        {
                            startTaskDicByType[type] = new List<TaskStepRef>();
                        }
                        // For each task type, this entry holds one step object rather than a list.
                        // It ends up as the first step of the last task of that type in file
                        // order, and TaskNpcID reads it back as a single TaskStepRef.
                        startTaskDicByType[type] = stepRef as TaskStepRef;

                        stepRefList.Add(stepRef);

                    }
                }
            }

        }, false);
    }

    /// <summary>
    /// Returns the whole task row by task id. On an unknown id it logs an error and returns null.
    /// </summary>
    public TaskConfigRef GetTaskConfigRef(int _task)
    {
        if (!taskConfigTable.ContainsKey(_task))
        {
            Debug.LogError("taskConfigTable 中找不到索引为" + _task + "的配置!");
            return null;
        }

        return taskConfigTable[_task] as TaskConfigRef;
    }

    /// <summary>
    /// Two-level lookup: task id first, then the step number within that task through
    /// TaskConfigRef.GetTaskStepRef. It returns null if either level misses. Only the task-level
    /// miss is logged here.
    /// </summary>
    public TaskStepRef GetTaskStepRef(int _task, int _step)
    {
        if (!taskConfigTable.ContainsKey(_task))
        {
            Debug.LogError("taskConfigTable 中找不到索引为" + _task + "的配置!");
            return null;
        }

        TaskConfigRef _ref = taskConfigTable[_task] as TaskConfigRef;
        if (_ref == null) { return null; }

        return _ref.GetTaskStepRef(_step);
    }

    /// <summary>
    /// Returns the first steps of the tasks taken from this NPC, in file order. An NPC with no
    /// starting tasks gives null, not an empty list, and nothing is logged.
    /// </summary>
    public List<TaskStepRef> GetStartTaskListFromNPC(int _npcID)
    {
        if (!startTaskDic.ContainsKey(_npcID))
        {
            return null;
        }
        return startTaskDic[_npcID] as List<TaskStepRef>;

    }

    //找NPCID
   public int TaskNpcID(TaskType _type)
    {
        TaskStepRef _stepRef = null;
        // Gives the NPC of the starting step stored for this task type. It returns 0 when the type
        // has no entry or the stored value is not a TaskStepRef.
        if (!startTaskDicByType.ContainsKey(_type))
        {
            return 0;
        }
        _stepRef = startTaskDicByType[_type] as TaskStepRef;
        return _stepRef!=null?_stepRef.takeFromNpc.npcID:0;
    }

    /// <summary>
    /// Exposes the kill-monster step table built in InitTaskConfigTable, keyed by each step's task
    /// field.
    /// </summary>
    public FDictionary GetDailyTaskRefList()
    {
        return dailyTaskRefList;
    }

    #endregion


    #region 供称单

    /// <summary>
    /// Loads trap rows keyed by trapId. A repeated trapId keeps the last row in file order.
    /// </summary>
    public void InitTrapRefTable()
    {
        pendings++;
        trapRefTable.Clear();
        AssetMng.instance.LoadAsset<TrapRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "TrapConfig" + extension, (x, y) => {

            pendings--;

            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    trapRefTable[x.infoList[i].trapId] = x.infoList[i];
                }
            }

        }, false);
    }

    /// <summary>
    /// On an unknown trap id it logs an error and returns null.
    /// </summary>
    public TrapRef GetTrapRef(int _id)
    {
        if (!trapRefTable.ContainsKey(_id))
        {
            Debug.LogError("trapRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return trapRefTable[_id] as TrapRef;
    }


    #endregion


    #region 称号

    /// <summary>
    /// Loads title rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitTitleRefTable()
    {
        pendings++;
        titleRefTable.Clear();
        AssetMng.instance.LoadAsset<TitlesRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "titles" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    titleRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public TitlesRef GetTitlesRef(int _id)
    {
        if (!titleRefTable.ContainsKey(_id))
        {
            Debug.LogError("titleRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return titleRefTable[_id] as TitlesRef;
    }

    /// <summary>
    /// Builds a new list on each call from the values of titleRefTable. The order is whatever the
    /// table enumerates, and an entry that is not a TitlesRef is added as null.
    /// </summary>
    public List<TitlesRef> TitlesList()
    {
        List<TitlesRef> _list = new List<TitlesRef>();

        foreach (object _ref in titleRefTable.Values)
        {
            _list.Add(_ref as TitlesRef);
        }

        return _list;

    }



    #endregion


    #region 公会技能

    /// <summary>
    /// Loads technology experience rows keyed by technologyId. InitData runs on each row before it
    /// is stored, and GetTechnologyExpRef later reads per-level steps from it.
    /// </summary>
    public void InitGuildTecExpRefTable()
    {
        pendings++;
        guildTecExpRefTable.Clear();
        AssetMng.instance.LoadAsset<TechnologyExpRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "technologyExp" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    guildTecExpRefTable[x.infoList[i].technologyId] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// Returns the per-level step of a technology by asking its row for the step at _lev. It logs
    /// and returns null for an unknown technology id, and returns null for a non-TechnologyExpRef
    /// value.
    /// </summary>
    public TechnologyStepRef GetTechnologyExpRef(int _id, int _lev)
    {
        if (!guildTecExpRefTable.ContainsKey(_id))
        {
            Debug.LogError("没有找到配置为" + _id + "的配置！");
            return null;
        }
        TechnologyExpRef _ref = guildTecExpRefTable[_id] as TechnologyExpRef;
        if (_ref != null)
            return _ref.GetMasteryStepRef(_lev);
        else
            return null;

    }

    /// <summary>
    /// Loads technology rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitGuildTecRefTable()
    {
        pendings++;
        guildTecRefTable.Clear();
        AssetMng.instance.LoadAsset<TechnologyRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "technology" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildTecRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false);
    }

    /// <summary>
    /// Unlike most lookups here, a missing id returns null without logging anything.
    /// </summary>
    public TechnologyRef GetTechnologyRef(int _id)
    {
        if (!guildTecRefTable.ContainsKey(_id))
        {
            return null;
        }
        TechnologyRef _ref = guildTecRefTable[_id] as TechnologyRef;
        

        return _ref;

    }

    public FDictionary GetTechnologyRefTable(){
        return guildTecRefTable;
    }


    #endregion


    #region 提示表

    /// <summary>
    /// Tips go into a list, not a keyed table, so file order is preserved and duplicates are kept.
    /// Index 0 is reserved for the creation tip read by GetOnCreateTip.
    /// </summary>
    public void InitTipsRefTable()
    {
        pendings++;
        tipsRefTable.Clear();
        AssetMng.instance.LoadAsset<TipsRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "tips" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    tipsRefTable.Add(x.infoList[i]);
                }
            }
        }, false);
    }

    /// <summary>
    /// Returns the first tip in file order, or null when no tips are loaded.
    /// </summary>
    public string GetOnCreateTip()
    {
        if (tipsRefTable == null || tipsRefTable.Count == 0)
        {
            return null;
        }

        return tipsRefTable[0].tips;
    }

    /// <summary>
    /// Picks a random tip other than the first one, which is reserved for GetOnCreateTip. If only
    /// one tip exists, that one is returned.
    /// </summary>
    public string GetRandomTipsRef()
    {
        if (tipsRefTable == null || tipsRefTable.Count == 0)
        {
            return null;
        }
        // For example, with 4 tips _max is 3, and Next(1, 4) yields 1, 2 or 3. With a single tip
        // _max is 0, so the index stays 0.
        int _max = tipsRefTable.Count - 1;
        int _randomIndex = 0;

        System.Random _ran = new System.Random();

        if (_max >= 1)
        {
            _randomIndex = _ran.Next(1, _max + 1);
        }
        return tipsRefTable[_randomIndex].tips;
    }
    #endregion

    #region 试炼小队

    /// <summary>
    /// Loads trial group rows keyed by trialId. A repeated trialId keeps the last row in file
    /// order.
    /// </summary>
    public void InitTrialsGroupRefTable()
    {
        pendings++;
        trialsGroupRefTable.Clear();
        AssetMng.instance.LoadAsset<TrialsRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "trialsConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    trialsGroupRefTable[x.infoList[i].trialId] = x.infoList[i];
                }
            }
        }, false);
    }

    public TrialsRef GetTrialsGroupRef(int _id)
    {
        if (!trialsGroupRefTable.ContainsKey(_id))
        {
            Debug.LogError("trialsGroupRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return trialsGroupRefTable[_id] as TrialsRef;
    }

    public FDictionary GetTrialsGroupRefTable()
    {
        return trialsGroupRefTable;
    }

    public int GetTrialsGroupRefTableLength(){

        return trialsGroupRefTable.Count;
    }


    #endregion



    /// <summary>
    /// Loads trial difficulty rows keyed by trialId. InitData runs on each row before it is stored,
    /// and the per-difficulty steps are read from the row later.
    /// </summary>
    public void InitTrialsDiffRefTable()
    {
        pendings++;
        trialsDiffRefTable.Clear();
        AssetMng.instance.LoadAsset<TrialsDiffRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "trialsDiff" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    trialsDiffRefTable[x.infoList[i].trialId] = x.infoList[i];

                }
            }
        }, false);
    }
    public TrialsDiffRef GetTrialsConfigRef(int _trialsID)
    {
        if (!trialsDiffRefTable.ContainsKey(_trialsID))
        {
            Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
            return null;
        }

        return trialsDiffRefTable[_trialsID] as TrialsDiffRef;
    }

    /// <summary>
    /// Two-level lookup: the trial row by id, then its difficulty step by _diffID. It logs only
    /// when the trial id is unknown and returns null in every miss.
    /// </summary>
    public TrialsDiffStepRef GetTrialsDiffRef(int _trialsID, int _diffID)
    {
        if (!trialsDiffRefTable.ContainsKey(_trialsID))
        {
            Debug.LogError("trialsDiffRefTable 中找不到索引为" + _trialsID + "的配置!");
            return null;
        }

        TrialsDiffRef _ref = trialsDiffRefTable[_trialsID] as TrialsDiffRef;
        if (_ref != null)
        {
            return _ref.GetTrialsDiffStepRef(_diffID);
        }

        
        return null;
    }

    /// <summary>
    /// Counts the difficulty steps of a trial through the row's stepList. It returns 0, with a
    /// logged error, for an unknown trial id, and 0 when the value is not a TrialsDiffRef.
    /// </summary>
    public int GetTrialsDiffCount(int _id) {

        if (!trialsDiffRefTable.ContainsKey(_id))
        {
            Debug.LogError("trialsDiffRefTable 中找不到索引为" + _id + "的配置!");
            return 0;
        }

        TrialsDiffRef _ref = trialsDiffRefTable[_id] as TrialsDiffRef;
        if (_ref != null)
        {
            return _ref.stepList.Count;
        }
        return 0;
    }

    #region 目标奖励

    /// <summary>
    /// Loads target reward rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitTargetMainRefTable()
    {
        pendings++;
        targetMainRefTable.Clear();
        AssetMng.instance.LoadAsset<TargetMainRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "targetreward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    targetMainRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public TargetMainRef GetTargetMainRef(int _id)
    {
        if (!targetMainRefTable.ContainsKey(_id))
        {
            Debug.LogError("targetMainRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return targetMainRefTable[_id] as TargetMainRef;
    }

    public FDictionary GetTargetMainRefTable()
    {
        return targetMainRefTable;
    }

    public int GetTargetMainRefTableLength() {

        return targetMainRefTable.Count;
    }


    #endregion


    #region 入职第N天

    /// <summary>
    /// Rows are keyed by their days field, so each day number maps to one row. InitData runs on
    /// each row before it is stored.
    /// </summary>
    public void InitTargetConfigRefTable()
    {
        pendings++;
        targetConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<TargetConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "targetconfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    targetConfigRefTable[x.infoList[i].days] = x.infoList[i];
                }
            }
        }, false);
    }

    public TargetConfigRef GetTargetConfigRef(int _days)
    {
        if (!targetConfigRefTable.ContainsKey(_days))
        {
            Debug.LogError("targetConfigRefTable 中找不到索引为" + _days + "的配置!");
            return null;
        }

        return targetConfigRefTable[_days] as TargetConfigRef;
    }

    /// <summary>
    /// Two-level lookup: the row for a day, then the step at _order within it. It logs only when
    /// the day is missing and returns null in every miss.
    /// </summary>
    public TargetStepRef GetTargetStepRef(int _days, int _order)
    {
        if (!targetConfigRefTable.ContainsKey(_days))
        {
            Debug.LogError("targetConfigRefTable 中找不到索引为" + _days + "的配置!");
            return null;
        }

        TargetConfigRef _ref = targetConfigRefTable[_days] as TargetConfigRef;
        if (_ref != null)
        {
            return _ref.GetTargetStepRef(_order);
        }

        
        return null;
    }
    #endregion


    #region 上手段位配置

    /// <summary>
    /// Rows are keyed by sort after InitData has run on each one. A repeated sort value keeps the
    /// last row.
    /// </summary>
    public void InitTimeLimitSwitchRefTable()
    {
        pendings++;
        timeLimitSwitchRefTable.Clear();
        AssetMng.instance.LoadAsset<TimeLimitSwitchRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "timelimit" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    x.infoList[i].InitData();
                    timeLimitSwitchRefTable[x.infoList[i].sort] = x.infoList[i];
                }
            }
        }, false);
    }

    public TimeLimitSwitchRef GetTimeLimitSwitchRef(int _sort)
    {
        if (!timeLimitSwitchRefTable.ContainsKey(_sort))
        {
            Debug.LogError("timeLimitSwitchRefTable 中找不到索引为" + _sort + "的配置!");
            return null;
        }

        return timeLimitSwitchRefTable[_sort] as TimeLimitSwitchRef;
    }

    /// <summary>
    /// Two-level lookup: the row by _sort, then its step by _type. It logs only when _sort is
    /// missing and returns null in every miss.
    /// </summary>
    public TimeLimitSwitchStepRef GetTimeLimitSwitchStepRef(int _sort, int _type)
    {
        if (!timeLimitSwitchRefTable.ContainsKey(_sort))
        {
            Debug.LogError("timeLimitSwitchRefTable 中找不到索引为" + _sort + "的配置!");
            return null;
        }

        TimeLimitSwitchRef _ref = timeLimitSwitchRefTable[_sort] as TimeLimitSwitchRef;
        if (_ref != null)
        {
            return _ref.GetTimeLimitSwitchStepRef(_type);
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Loads text replacement rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitTextReplaceConfigRefTable()
    {
        pendings++;
        textReplaceConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<TextReplaceConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "textReplace" + extension, (x, y) => {

            pendings--;

            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    textReplaceConfigRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false);
    }

    public TextReplaceConfigRef GetTextReplaceConfigRef(int _id)
    {
        if (!textReplaceConfigRefTable.ContainsKey(_id))
        {
            Debug.LogError("textReplaceConfigRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return textReplaceConfigRefTable[_id] as TextReplaceConfigRef;
    }

    /// <summary>
    /// Loads treasure activation rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitTreasuresActiveRefTable()
    {
        pendings++;
        treasuresActiveRefTable.Clear();
        AssetMng.instance.LoadAsset<TreasuresActiveRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "TreasuresActive" + extension, (x, y) =>
        {
            pendings--;

            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    treasuresActiveRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }

        }, false);
    }

    public TreasuresActiveRef GetTreasuresActiveRef(int _id)
    {
        if (!treasuresActiveRefTable.ContainsKey(_id))
        {
            Debug.LogError("treasuresActiveRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return treasuresActiveRefTable[_id] as TreasuresActiveRef;
    }


    #region 每周排名

    /// <summary>
    /// Score rows are keyed by their sscore value rather than by a row id. A score only matches
    /// when it equals a configured threshold exactly.
    /// </summary>
    public void InitToppkRefTable()
    {
        pendings++;
        toppkRefTable.Clear();
        AssetMng.instance.LoadAsset<TopsscoreRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "top_sscore" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    toppkRefTable[x.infoList[i].sscore] = x.infoList[i];
                }
            }
        }, false);
    }

    public TopsscoreRef GetToppkRef(int _score)
    {
        if (!toppkRefTable.ContainsKey(_score))
        {
            GameSys.LogError("toppkRankRewardRefTable 中找不到索引为" + _score + "的配置!");
            return null;
        }

        return toppkRefTable[_score] as TopsscoreRef;
    }

    /// <summary>
    /// Treats score levels as spaced 10 apart. For example, a score of 30 counts as the top level
    /// when no row is keyed 40. Any score with no row 10 above it returns true.
    /// </summary>
    public bool IsToppkMaxLev(int _score) {

        return !toppkRefTable.ContainsKey(_score + 10);
    }

    public FDictionary GetToppkRefTable()
    {
        return toppkRefTable;
    }


    /// <summary>
    /// Loads rank reward rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitToppkRankRewardRefTable()
    {
        pendings++;
        toppkRankRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<HighLadderRankRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "highLadderRankReward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    toppkRankRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public HighLadderRankRewardRef GetToppkRankRewardRef(int _id)
    {
        if (!toppkRankRewardRefTable.ContainsKey(_id))
        {
            GameSys.LogError("toppkRankRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return toppkRankRewardRefTable[_id] as HighLadderRankRewardRef;
    }

    public FDictionary GetToppkRankRewardRefTable()
    {
        return toppkRankRewardRefTable;
    }


    /// <summary>
    /// Loads score reward rows keyed by id. GetToppkScoreRewardRefTable later filters these rows by
    /// their type field.
    /// </summary>
    public void InitToppkScoreRewardRefTable()
    {
        pendings++;
        toppkScoreRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<HighLadderRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "highLadderReward" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    toppkScoreRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public HighLadderRewardRef GetToppkScoreRewardRef(int _id)
    {
        if (!toppkScoreRewardRefTable.ContainsKey(_id))
        {
            GameSys.LogError("HighLadderRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return toppkScoreRewardRefTable[_id] as HighLadderRewardRef;
    }

    /// <summary>
    /// Builds a new table on each call that holds only the score reward rows whose type equals
    /// _type, keyed by id. Adding to or removing from the result does not touch
    /// toppkScoreRewardRefTable. An empty result means no row has that type.
    /// </summary>
    public FDictionary GetToppkScoreRewardRefTable(int _type )
    {
        FDictionary _dic = new FDictionary();
        foreach (HighLadderRewardRef _ref in toppkScoreRewardRefTable.Values)
        {
            if (_ref != null && _ref.type == _type)
            {
                _dic[_ref.id] = _ref;
            }
        }
        return _dic;
    }
    #endregion



    #region 运输表

    /// <summary>
    /// Loads truck rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitTruckRefTable()
    {
        pendings++;
        truckRefTable.Clear();
        AssetMng.instance.LoadAsset<TruckRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "truck" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    truckRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    public FDictionary GetTruckRefTable()
    {
        return truckRefTable;
    }

    public TruckRef GetTruckRef(int _id)
    {
        if (!truckRefTable.ContainsKey(_id))
        {
            GameSys.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return truckRefTable[_id] as TruckRef;
    }

    #endregion

    /// <summary>
    /// Builds two maps from one file. Each first-level UI type maps to its row. Each second-level
    /// sub type listed in that row maps back to the first-level type it belongs to.
    /// </summary>
    public void InitUILevelConfigRefTable()
    {
        pendings++;
        uiLevelConfigRefTable.Clear();
        AssetMng.instance.LoadAsset<UILevelConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "UILevelConfig" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    UILevelConfigRef _ref = x.infoList[i];
                    // A repeated levelOneUI keeps the last row in file order.
                    uiLevelConfigRefTable[_ref.levelOneUI] = _ref;
                    if (_ref.levelTwoUIGroup.Count > 0) {
                        for (int j = 0; j < _ref.levelTwoUIGroup.Count; j++) {
                            // If a sub type is listed under more than one first-level type, the
                            // one read last wins. Only uiLevelConfigRefTable is cleared before
                            // loading, not subTypeBelongTable.
                            subTypeBelongTable[_ref.levelTwoUIGroup[j]] = _ref.levelOneUI;
                        }
                    }
                }
            }
        }, false);
    }

    public UILevelConfigRef GetUILevelConfigRef(GUIType _type)
    {
        if (!uiLevelConfigRefTable.ContainsKey(_type))
        {
            Debug.LogError("uiLevelConfigRefTable 中找不到场景索引为" + _type + "的配置!");
            return null;
        }

        return uiLevelConfigRefTable[_type] as UILevelConfigRef;
    }

    /// <summary>
    /// Returns the first-level type that lists _subType in its group, or GUIType.NONE when no row
    /// lists it.
    /// </summary>
    public GUIType GetSubGUITypeBelong(SubGUIType _subType)
    {
        if (subTypeBelongTable.ContainsKey(_subType))
        {
            return (GUIType)subTypeBelongTable[_subType];
        }
        return GUIType.NONE;
    }

    /// <summary>
    /// Label translations are keyed by their des string. A repeated des keeps the last row.
    /// </summary>
    public void InitUILabelTranslationRefTable()
    {
        pendings++;
        uiLabelTranslationRefTable.Clear();
        AssetMng.instance.LoadAsset<UILabelTranslationRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "UIText" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    uiLabelTranslationRefTable[x.infoList[i].des] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// A missing key returns null without logging, so callers can probe for text that has no
    /// translation.
    /// </summary>
    public UILabelTranslationProp GetUILabelTranslationRef(string _des)
    {

        if (!uiLabelTranslationRefTable.ContainsKey(_des))
        {
            return null;
        }

        return uiLabelTranslationRefTable[_des] as UILabelTranslationProp;
    }

    /// <summary>
    /// Loads use-limit rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitUseLimitRefTable()
    {
        pendings++;
        useLimitRefTable.Clear();
        AssetMng.instance.LoadAsset<UseLimitRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "useLimitGroup" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    useLimitRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public UseLimitRef GetUseLimitRef(int _id)
    {
        if (!useLimitRefTable.ContainsKey(_id))
        {
            Debug.LogError("useLimitRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return useLimitRefTable[_id] as UseLimitRef;
    }


    /// <summary>
    /// Each boss row is indexed twice, by its row id in wildBossRefTable and by its bossId in
    /// wildBossIDTable. Both tables are cleared together.
    /// </summary>
    public void InitWildBossRefTable()
    {
        pendings++;
        wildBossRefTable.Clear();
        wildBossIDTable.Clear();
        AssetMng.instance.LoadAsset<BossWildRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "boss"+ extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    wildBossRefTable[x.infoList[i].id] = x.infoList[i];
                    // Repeated bossId values keep the last row in this second table, even when
                    // their row ids differ.
                    wildBossIDTable[x.infoList[i].bossId] = x.infoList[i];
                }
            }
        }, false);
    }

    public BossWildRef GetWildBossRef(int _id)
    {
        if (!wildBossRefTable.ContainsKey(_id))
        {
            Debug.LogError("wildBossRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return wildBossRefTable[_id] as BossWildRef;
    }
    /// <summary>
    /// Looks a row up by bossId through the second index. It logs an error and returns null when
    /// bossId is unknown.
    /// </summary>
    public BossWildRef GetWildBossByBossIDRef(int _bossid)
    {
        if (!wildBossIDTable.ContainsKey(_bossid))
        {
            Debug.LogError("wildBossRefTable 中找不到索引为" + _bossid + "的配置!");
            return null;
        }

        return wildBossIDTable[_bossid] as BossWildRef;
    }

    public FDictionary GetWildBossRefTable() {
        return wildBossRefTable;
    }

    /// <summary>
    /// Loads war help rows keyed by id. A repeated id keeps the last row in file order.
    /// </summary>
    public void InitWarFightGuideRefTable()
    {
        pendings++;
        warFightGuideRefTable.Clear();
        AssetMng.instance.LoadAsset<WarFightHelpRefTable>(AssetMng.GetPathWithoutExtension("Config/",AssetPathType.PersistentDataPath) + "warHelp" + extension, (x, y) =>
        {
            pendings--;
            if (y == EResult.Sucessful)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    warFightGuideRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// A missing id returns null without logging, unlike most lookups here.
    /// </summary>
    public WarFightHelpRef GetWarFightRef(int _id)
    {
        if (warFightGuideRefTable.ContainsKey(_id))
        {
            WarFightHelpRef _ref = warFightGuideRefTable[_id] as WarFightHelpRef;


            return _ref;

        }
        return null;

    }
    public FDictionary GetWarFightRefTabel() {

        return warFightGuideRefTable;

    }

}
