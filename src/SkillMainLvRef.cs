/// <summary>
/// For one skill level: the player level, coin and sp needed to learn it.
/// </summary>
public class SkillMainLvRef
{
	public int skillId;
	public int skillLv;
	public int learnLv;
	public int learnCoin;
	public int learnSp;
}
