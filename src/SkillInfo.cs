/*
 * A skill of the main player (the skill window's part fills it from the server's skill list and
 * the skill tables); the main screen shows a newly learned one.
 */
public class SkillInfo
{
    protected int skillID;
    protected string skillName = string.Empty;

    public int SkillID
    {
        get { return skillID; }
    }

    public string SkillName
    {
        get { return skillName; }
    }
}
