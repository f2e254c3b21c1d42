/*
 * A skill of the main player's class: its config (skillMainConfig: name, base rune, the other runes,
 * level limit) and what the server says of it (level, rune in use, runes owned); level 0 is not
 * learned yet. Each change from the server makes a new SkillInfo, so a slot can tell the old from
 * the new.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class SkillInfo
{
    protected int skillID;
    protected string skillName = string.Empty;
    protected int skillLv;
    protected int skillCurRune;
    protected List<int> skillRuneGet = new List<int>();
    protected SkillMainConfigRef refData;

    /// <summary>
    /// 未学会的技能
    /// </summary>
    public SkillInfo(SkillMainConfigRef _ref)
    {
        refData = _ref;
        skillID = _ref.skillId;
        skillName = _ref.skillName;
        skillCurRune = _ref.baseRune;
    }

    /// <summary>
    /// 服务器发来的技能；学会的技能总有基础符文
    /// </summary>
    public SkillInfo(SkillMainConfigRef _ref, skill_info_list _info)
        : this(_ref)
    {
        skillLv = (int)_info.skill_lev;
        if (_info.cur_rune != 0) skillCurRune = (int)_info.cur_rune;
        for (int i = 0; i < _info.rune_list.Count; i++)
        {
            skillRuneGet.Add((int)_info.rune_list[i].id);
        }
        if (skillLv > 0 && !skillRuneGet.Contains(SkillBaseRune)) skillRuneGet.Add(SkillBaseRune);
    }

    public int SkillID
    {
        get { return skillID; }
    }

    public string SkillName
    {
        get { return skillName; }
    }

    public int SkillLv
    {
        get { return skillLv; }
    }

    public int SkillLevelLimit
    {
        get { return refData.maxLv; }
    }

    /// <summary>
    /// 解锁等级：学第1级要的人物等级
    /// </summary>
    public int UnlockLv
    {
        get
        {
            SkillMainLvRef lvRef = ConfigMng.Instance.GetSkillMainLvRef(skillID, 1);
            return lvRef == null ? 0 : lvRef.learnLv;
        }
    }

    public int SkillBaseRune
    {
        get { return refData.baseRune; }
    }

    /// <summary>
    /// 基础符文以外的符文
    /// </summary>
    public List<int> SkillProRune
    {
        get { return refData.proRune; }
    }

    public int SkillCurRune
    {
        get { return skillCurRune; }
    }

    /// <summary>
    /// 已获得的符文
    /// </summary>
    public List<int> SkillRuneGet
    {
        get { return skillRuneGet; }
    }

    /// <summary>
    /// 能升级：下一级要的人物等级和金币都够
    /// </summary>
    public bool CanLearn
    {
        get
        {
            if (skillLv >= SkillLevelLimit) return false;
            SkillMainLvRef next = ConfigMng.Instance.GetSkillMainLvRef(skillID, skillLv + 1);
            MainPlayerInfo player = GameCenter.mainPlayerMng.MainPlayerInfo;
            return next != null && next.learnLv <= player.Level && next.learnCoin <= player.GoldCount;
        }
    }

    /// <summary>
    /// 有可解锁的符文：技能等级够、背包里的解锁道具够
    /// </summary>
    public bool CanClearRune
    {
        get
        {
            for (int i = 0; i < SkillProRune.Count; i++)
            {
                if (skillRuneGet.Contains(SkillProRune[i])) continue;
                RuneInfo rune = new RuneInfo(SkillProRune[i], false);
                if (rune.RuneRef != null && rune.UnlockSkillLv <= skillLv && GameCenter.inventoryMng.GetNumberByID(rune.UnlockItem) >= rune.UnlockPrice) return true;
            }
            return false;
        }
    }
}
