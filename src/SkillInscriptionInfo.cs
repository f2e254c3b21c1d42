/*
 * Builds lookup tables of inscription entries from the inscription config table, records
 * server-pushed inscription levels on them, and derives per-main-skill level totals, grade text
 * and cooldown reduction from those levels. The constructor fills all three dictionaries once, so
 * the config table must be loaded before an instance is created. Levels arrive through
 * GetServerData and are stored only on the instances in skillInscriptionUIInfoDic. Level, Des and
 * the cooldown methods read those instances back by main-skill id and then skill id. Grade
 * thresholds and their texts come from a separate per-main-skill class list held by ConfigMng.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class SkillInscriptionInfo
{
    /// <summary>
    /// Keyed by the row's skilid, not its id. These are the instances that GetServerData updates
    /// with levels.
    /// </summary>
    protected Dictionary<int, SkillInscriptionUIInfo> skillInscriptionUIInfoDic = new Dictionary<int, SkillInscriptionUIInfo>();
    /// <summary>
    /// Grouped by skillMainID and holding separate instances that GetServerData does not update.
    /// Level therefore uses only their CurRef and looks the level-bearing entry up in
    /// skillInscriptionUIInfoDic by skilid.
    /// </summary>
    protected Dictionary<int, List<SkillInscriptionUIInfo>> skillInscriptionInfoDicAlongSkillMainID = new Dictionary<int, List<SkillInscriptionUIInfo>>();
    /// <summary>
    /// Keyed by the config row id, which is the id the server sends in inscription_list.
    /// </summary>
    protected Dictionary<int, InscriptionConfigRef> inscriptionConfigRefDic = new Dictionary<int, InscriptionConfigRef>();

    public SkillInscriptionInfo()
    {
        InitSkillInscriptionUIInfoDic();
    }
    /// <summary>
    /// 初始化技能铭文列表
    /// </summary>
    protected void InitSkillInscriptionUIInfoDic()
    {
        FDictionary inscriptionTable = ConfigMng.Instance.GetInscriptionConfigRefTable();
        if(inscriptionTable != null)
        {
            // Values come back as objects. Any value that is not an InscriptionConfigRef is logged
            // and skipped.
            foreach(object item in inscriptionTable.Values)
            {
                InscriptionConfigRef _ref = item as InscriptionConfigRef;
                if(_ref != null)
                {
                    // If two rows share a skilid, the later row replaces the earlier one, so only
                    // one entry per skilid can hold a level.
                    if(skillInscriptionUIInfoDic.ContainsKey(_ref.skilid))
                    {
                        skillInscriptionUIInfoDic[_ref.skilid] = new SkillInscriptionUIInfo(_ref);
                    }
                    else
                    {
                        skillInscriptionUIInfoDic.Add(_ref.skilid, new SkillInscriptionUIInfo(_ref));
                    }
                    if (inscriptionConfigRefDic.ContainsKey(_ref.id))
                    {
                        inscriptionConfigRefDic[_ref.id] = _ref;
                    }
                    else
                    {
                        inscriptionConfigRefDic.Add(_ref.id, _ref);
                    }
                    InitSkillInscriptionInfoDicAlongSkillMainID(_ref);
                }
                else
                {
                    Debug.LogError("InscriptionConfigRef拆箱失败");
                }
            }
        }
    }

    protected void InitSkillInscriptionInfoDicAlongSkillMainID(InscriptionConfigRef _ref)
    {
        if(_ref == null)
        {
            Debug.LogError("_ref ==null");
            return;
        }
        // Every row appends a new instance to its main-skill list, so two rows with the same
        // skilid both appear here while the skilid dictionary keeps one.
        if(skillInscriptionInfoDicAlongSkillMainID.ContainsKey(_ref.skillMainID))
        {
            skillInscriptionInfoDicAlongSkillMainID[_ref.skillMainID].Add(new SkillInscriptionUIInfo(_ref));
        }
        else
        {
            List<SkillInscriptionUIInfo> list = new List<SkillInscriptionUIInfo>();
            list.Add(new SkillInscriptionUIInfo(_ref));
            skillInscriptionInfoDicAlongSkillMainID.Add(_ref.skillMainID, list);
        }
    }
    /// <summary>
    /// 根据ID获得技能铭文数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public SkillInscriptionUIInfo GetSkillInscriptionUIInfo(int _id)
    {
        if (skillInscriptionUIInfoDic.ContainsKey(_id))
        {
            return skillInscriptionUIInfoDic[_id];
        }
        else
        {
            Debug.LogError("找不到ID为：" + _id + "的铭文数据");
        }
        return null;
    }
    /// <summary>
    /// 根据ID得到铭文配置数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public InscriptionConfigRef GetSkillInscriptionRef(int _id)
    {
        if (inscriptionConfigRefDic.ContainsKey(_id))
        {
            return inscriptionConfigRefDic[_id];
        }
        else
        {
            Debug.LogError("找不到ID为：" + _id + "的得到铭文静态数据");
        }
        return null;
    }
    /// <summary>
    /// 从服推送
    /// </summary>
    /// <param name="_data"></param>
    public void GetServerData(pt_inscription_info_d187 _data)
    {
        // Each pushed entry goes from inscription id to config row, then to the skilid-keyed
        // entry, which is marked open with the pushed level. Unknown ids are logged by the lookups
        // and skipped. Entries left out of the push keep their previous state.
        for(int i = 0; i < _data.inscription_list.Count; i ++)
        {
            int id = (int)_data.inscription_list[i].inscription_id;
            int level = (int)_data.inscription_list[i].inscription_lev;
            InscriptionConfigRef _ref = GetSkillInscriptionRef(id);
            if(_ref != null)
            {
                SkillInscriptionUIInfo info = GetSkillInscriptionUIInfo(_ref.skilid);
                if (info != null)
                {
                    info.UpdateServerData(level);
                }
            }
        }
    }

    /// <summary>
    /// Sums the levels of every inscription under the main skill, reading each list entry's skilid
    /// from the level-bearing dictionary. Example: levels 2, 0 and 3 give 5. An unknown main-skill
    /// id logs and returns 0.
    /// </summary>
    public int Level(int _skillMainID)
    {
        if (skillInscriptionInfoDicAlongSkillMainID.ContainsKey(_skillMainID))
        {
            List<SkillInscriptionUIInfo> list = skillInscriptionInfoDicAlongSkillMainID[_skillMainID];
            int lvTotal = 0;
            for (int i = 0; i < list.Count; i++)
            {
                int id = list[i].CurRef.skilid;
                if (skillInscriptionUIInfoDic.ContainsKey(id))
                {
                    lvTotal += skillInscriptionUIInfoDic[id].Level;
                }
                else
                {
                    Debug.LogError("找不到ID为：" + id + "的铭文数据");
                }
            }
            return lvTotal;
        }
        else
        {
            Debug.LogError("找不到主技能ID为:" + _skillMainID + "的铭文数据");
        }
        return 0;
    }

    public string Des(int _skillMainID)
    {
        // Returns one line per grade row, wrapped in an NGUI color tag and closed by [-]. Rows
        // whose threshold equals the reached grade are green, the rest gray. Returns an empty
        // string when the main skill has no rows.
        List<InscriptionClassRef> list = GetInscriptionClassRefList(_skillMainID);
        if (list != null)
        {
            int curLv = Level(_skillMainID);
            int curGrade = CurDesGrade(list, curLv);
            StringBuilder sb = new StringBuilder();
            for(int i = 0; i < list.Count; i ++)
            {
                string colorText = "[858686]";
                InscriptionClassRef _ref = list[i];
                if (curGrade == _ref.inUnlock)
                {
                    colorText = "[53E238]";
                }
                sb.Append(colorText).Append(_ref.text).Append("[-]").Append("\r\n");
            }
            return sb.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Walks the rows in list order, keeping each inUnlock until the first threshold above _level.
    /// With ascending thresholds this is the highest grade reached. Example: thresholds 5, 10, 15
    /// with level 12 give 10. Level 3 gives 0, which matches no row unless one has threshold 0.
    /// </summary>
    protected int CurDesGrade(List<InscriptionClassRef> _list, int _level)
    {
        int curGtade = 0;
        for(int i = 0; i < _list.Count; i ++)
        {
            int grade = _list[i].inUnlock;
            if(_level < grade)
            {
                break;
            }
            curGtade = _list[i].inUnlock;
        }
        return curGtade;
    }

    /// <summary>
    /// 获取技能当前的冷却
    /// </summary>
    /// <param name="_cdTime"></param>
    /// <param name="_ruinID"></param>
    /// <returns></returns>
    public float GetCurSkillCDEffect(float _cdTime, int _ruinID)
    {
        float retText = _cdTime;
        int skillID = 0;
        // The rune's main skill id selects the inscription set. Without a rune config row the id
        // stays 0 and the cooldown comes back unchanged.
        RuneInfo rune = new RuneInfo(_ruinID, true);
        if(rune!= null && rune.RuneRef!= null)
        {
            skillID = rune.RuneRef.skillMainId;
        }
        if(skillID == 0)
        {
            return retText;
        }
        retText = GetCurSkillCDEffectAlongSkillID(retText, skillID);
        return retText;
    }

    public float GetCurSkillCDEffectAlongSkillID(float _cdTime, int _skillID)
    {
        float retText = _cdTime;
        List<InscriptionClassRef> list = GetInscriptionClassRefList(_skillID);
        if(list != null)
        {
            int curLv = Level(_skillID);
            int curGrade = CurDesGrade(list, curLv);
            for (int i = 0; i < list.Count; i++)
            {
                InscriptionClassRef _ref = list[i];
                if (curGrade == _ref.inUnlock)
                {
                    // Cuts the cooldown by shortenCD percent and floors it. Example: 12 with
                    // shortenCD 25 gives 9. Each row at the reached grade applies in turn.
                    retText = Mathf.FloorToInt(retText * (100.0f - _ref.shortenCD) / 100.0f);
                }
            }
        }
        return retText;
    }
    /// <summary>
    /// 获得铭文的配置表
    /// </summary>
    /// <param name="_skillMianID"></param>
    /// <returns></returns>
    protected List<InscriptionClassRef> GetInscriptionClassRefList(int _skillMianID)
    {
        Dictionary<int, List<InscriptionClassRef>> inscriptionClassRefDic = ConfigMng.Instance.inscriptionClassRefDic;
        if(inscriptionClassRefDic != null)
        {
            // Null is returned both when the config dictionary is missing and when the main skill
            // has no rows, but only the first case is logged.
            if (inscriptionClassRefDic.ContainsKey(_skillMianID))
            {
                return inscriptionClassRefDic[_skillMianID];
            }
        }
        else
        {
            Debug.LogError("inscriptionGrowStepRefDic == null");
        }
        return null;
    }
}
