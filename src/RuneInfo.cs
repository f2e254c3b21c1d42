/*
 * A rune of a skill, from skillRuneConfig: name, icon, effect, the skill level that unlocks it and
 * its price (UnlockPrice of UnlockItem), and whether the main player owns it.
 */
public class RuneInfo
{
    protected int id;
    protected bool haveGot;
    protected SkillRuneRef runeRef;

    public RuneInfo(int _id, bool _haveGot)
    {
        id = _id;
        haveGot = _haveGot;
        runeRef = ConfigMng.Instance.GetSkillRuneRef(_id);
    }

    public int ID
    {
        get { return id; }
    }

    public bool HaveGot
    {
        get { return haveGot; }
    }

    public SkillRuneRef RuneRef
    {
        get { return runeRef; }
    }

    public string Name
    {
        get { return runeRef == null ? string.Empty : runeRef.name; }
    }

    public string RuneIcon
    {
        get { return runeRef == null ? string.Empty : runeRef.runeIcon; }
    }

    /// <summary>
    /// 符文效果
    /// </summary>
    public string Des
    {
        get { return runeRef == null ? string.Empty : runeRef.des; }
    }

    public int SkillMainId
    {
        get { return runeRef == null ? 0 : runeRef.skillMainId; }
    }

    /// <summary>
    /// 解锁要的技能等级
    /// </summary>
    public int UnlockSkillLv
    {
        get { return runeRef == null ? 0 : runeRef.unlockLv; }
    }

    public int UnlockItem
    {
        get { return runeRef == null ? 0 : runeRef.unlockItem; }
    }

    public int UnlockPrice
    {
        get { return runeRef == null ? 0 : runeRef.unlockPrice; }
    }
}
