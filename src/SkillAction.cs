/*
 * Action codes of the skill requests that the code gives no number for (the rune requests use
 * 1013 activate / 1014 choose, written where they are sent).
 */
public enum SkillAction
{
    /// <summary>
    /// 技能升级
    /// </summary>
    SKILLUP = 1381,
    /// <summary>
    /// 开启铭文
    /// </summary>
    OPENINSCRIPTION = 1382,
    /// <summary>
    /// 铭文升级
    /// </summary>
    UPLEVELINSCRIPTION = 1383,
}
