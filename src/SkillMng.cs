/*
 * The main player's skills: tells the main screen when a skill is newly learned.
 */
using System;

public class SkillMng
{
    /// <summary>
    /// 学会新技能
    /// </summary>
    public Action<SkillInfo> OnGetNewSkill;

    public static SkillMng CreateNew(MainPlayerMng _father)
    {
        return new SkillMng();
    }
}
