/// <summary>
/// One rune of a skill: its ids, name, icon, text and unlock requirements.
/// </summary>
public class SkillRuneRef
{
	public int performanceID;
	public int runeId;
	public int skillMainId;
	public string name;
	public string runeIcon;
	public string des;
	public int unlockLv;
	public int unlockItem;
	public int unlockPrice;
}
