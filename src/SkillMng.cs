/*
 * The main player's skills: the class's skills by id (from the tables, then the server's skill
 * list), the skill chosen in the skill window, the requests (level up, rune activate/choose,
 * inscription open/level up), three rune presets and the auto-use of each skill, kept per
 * character, and the skill inscriptions (pt_inscription_info_d187). A skill learned for the first
 * time is told by OnGetNewSkill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class SkillMng
{
    /// <summary>
    /// 学会新技能
    /// </summary>
    public Action<SkillInfo> OnGetNewSkill;
    /// <summary>
    /// 技能列表变化
    /// </summary>
    public Action OnUpdateSkillList;
    /// <summary>
    /// 选中符文
    /// </summary>
    public Action<int> SelectRuinEvent;
    /// <summary>
    /// 本职业的技能（技能ID → SkillInfo）
    /// </summary>
    public Dictionary<int, SkillInfo> skillDic = new Dictionary<int, SkillInfo>();
    /// <summary>
    /// Holds whatever instance the window set. S2C_SkillList puts new SkillInfo objects into
    /// skillDic, so this reference does not see later changes; look the skill up again in skillDic
    /// to get the new values.
    /// </summary>
    protected SkillInfo curSkillInfo;
    protected SkillInscriptionInfo skillInscriptionInfo;
    /// <summary>
    /// The PlayerPrefs key prefix for this character. For example, a ServerInstanceID of 123 gives
    /// "RuneConfig123".
    /// </summary>
    protected string runeConfigID = string.Empty;
    /// <summary>
    /// Stays false until the first skill list arrives. That first list only fills skillDic and
    /// raises no OnGetNewSkill for skills already learned.
    /// </summary>
    protected bool gotSkillList = false;

    public static SkillMng CreateNew(MainPlayerMng _father)
    {
        if (GameCenter.skillMng == null)
        {
            SkillMng res = new SkillMng();
            res.Init(_father);
            return res;
        }
        else
        {
            GameCenter.skillMng.UnRegist();
            GameCenter.skillMng.Init(_father);
            return GameCenter.skillMng;
        }
    }

    protected void Init(MainPlayerMng _father)
    {
        // Init reads MainPlayerInfo, so _father must already hold the main player's info when
        // CreateNew is called.
        runeConfigID = "RuneConfig" + _father.MainPlayerInfo.ServerInstanceID;
        List<SkillMainConfigRef> list = ConfigMng.Instance.GetProfSkillList(_father.MainPlayerInfo.Prof);
        for (int i = 0; list != null && i < list.Count; i++)
        {
            // Each skill of the class starts here as an unlearned SkillInfo at level 0, and the
            // server's skill list later replaces these by skill id.
            skillDic[list[i].skillId] = new SkillInfo(list[i]);
        }
        skillInscriptionInfo = new SkillInscriptionInfo();
        MsgHander.Regist(0xD0C1, S2C_SkillList);
        MsgHander.Regist(0xD187, S2C_InscriptionInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD0C1, S2C_SkillList);
        MsgHander.UnRegist(0xD187, S2C_InscriptionInfo);
        // Clearing lets the next Init rebuild the dictionary from the new main player's class.
        skillDic.Clear();
        curSkillInfo = null;
        gotSkillList = false;
    }

    /// <summary>
    /// 技能界面选中的技能
    /// </summary>
    public SkillInfo CurSkillInfo
    {
        get { return curSkillInfo; }
        set { curSkillInfo = value; }
    }

    /// <summary>
    /// 技能铭文
    /// </summary>
    public SkillInscriptionInfo SkillInscriptionInfo
    {
        get { return skillInscriptionInfo; }
    }

    /// <summary>
    /// 本角色的符文配置页在PlayerPrefs中的键
    /// </summary>
    public string RuneConfigID
    {
        get { return runeConfigID; }
    }

    public void C2S_SkillUp(int _skillID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)SkillAction.SKILLUP;
        msg.data = (ulong)_skillID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 符文请求：1013激活，1014选用
    /// </summary>
    public void C2S_RoneAsk(int _skillID, int _runeID, int _action)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = _action;
        msg.data_One = (ulong)_skillID;
        msg.data_Two = (ulong)_runeID;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_OpenSkillInscription(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)SkillAction.OPENINSCRIPTION;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_UpLevelSkillInscription(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)SkillAction.UPLEVELINSCRIPTION;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    protected string SkillConfigKey(int _config, int _skillID)
    {
        // For example, prefix "RuneConfig123", config 2 and skill 10 give the key
        // "RuneConfig123_2_10".
        return runeConfigID + "_" + _config + "_" + _skillID;
    }

    /// <summary>
    /// 换到符文配置_config：选用与当前不同的已存符文
    /// </summary>
    public void GetSkillConfig(int _config)
    {
        foreach (SkillInfo info in skillDic.Values)
        {
            // A missing key reads as 0 and is skipped. Only a learned skill whose saved rune
            // differs from the one in use gets a 1014 request. SkillCurRune itself is not changed
            // here.
            int rune = PlayerPrefs.GetInt(SkillConfigKey(_config, info.SkillID), 0);
            if (info.SkillLv > 0 && rune != 0 && rune != info.SkillCurRune)
            {
                C2S_RoneAsk(info.SkillID, rune, 1014);
            }
        }
    }

    /// <summary>
    /// 把当前选用的符文存为配置_config
    /// </summary>
    public void SetSkillConfig(int _config)
    {
        foreach (SkillInfo info in skillDic.Values)
        {
            // Unlearned skills are not written, so their keys keep any older saved value.
            if (info.SkillLv > 0) PlayerPrefs.SetInt(SkillConfigKey(_config, info.SkillID), info.SkillCurRune);
        }
    }

    /// <summary>
    /// 技能是否自动释放（默认是）
    /// </summary>
    public bool GetAbilityIsAuto(int _skillID)
    {
        // The default of 1 means a skill never set is auto-used. The "_auto_" part keeps these
        // keys apart from the rune preset keys, which share the same prefix.
        return PlayerPrefs.GetInt(runeConfigID + "_auto_" + _skillID, 1) == 1;
    }

    public void ChangeAutoUse(int _skillID, bool _auto)
    {
        PlayerPrefs.SetInt(runeConfigID + "_auto_" + _skillID, _auto ? 1 : 0);
    }

    protected void S2C_SkillList(Pt _pt)
    {
        pt_skill_list_d0c1 pt = _pt as pt_skill_list_d0c1;
        if (pt == null) return;
        List<SkillInfo> learned = new List<SkillInfo>();
        for (int i = 0; i < pt.skill_list.Count; i++)
        {
            SkillMainConfigRef refData = ConfigMng.Instance.GetSkillMainConfigRef((int)pt.skill_list[i].skill_id);
            // A skill id with no config row is skipped and leaves skillDic unchanged.
            if (refData == null) continue;
            SkillInfo info = new SkillInfo(refData, pt.skill_list[i]);
            SkillInfo old;
            // A skill counts as new only after the first list, and only when it is now above level
            // 0 and was absent or at level 0 before. For example, a placeholder at level 0 that
            // arrives at level 1 is new.
            if (gotSkillList && info.SkillLv > 0 && (!skillDic.TryGetValue(info.SkillID, out old) || old.SkillLv == 0)) learned.Add(info);
            skillDic[info.SkillID] = info;
        }
        gotSkillList = true;
        // Events are raised only after every skill is written into skillDic, so handlers see the
        // whole updated list.
        for (int i = 0; i < learned.Count; i++)
        {
            if (OnGetNewSkill != null) OnGetNewSkill(learned[i]);
        }
        if (OnUpdateSkillList != null) OnUpdateSkillList();
    }

    protected void S2C_InscriptionInfo(Pt _pt)
    {
        pt_inscription_info_d187 pt = _pt as pt_inscription_info_d187;
        if (pt == null) return;
        // The packet is handed to SkillInscriptionInfo, which keeps the inscription state itself.
        // No SkillMng event is raised.
        skillInscriptionInfo.GetServerData(pt);
    }
}
