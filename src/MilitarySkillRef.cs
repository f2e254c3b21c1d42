/// <summary>
/// A military skill row: skill and level, ranklv, next skill and level, item count, glod.
/// </summary>
public class MilitarySkillRef
{
	public int id;
	public int level;
	public int skill;
	public int ranklv;
	public int nextskill;
	public int nextlv;
	public int item;
	public int itemnum;
	public int glod;
}
