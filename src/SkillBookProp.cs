/*
 * A property a pet skill book adds: the property (ActorPropertyTag) and how much.
 */
public class SkillBookProp
{
	public int skillId;
	public int skillNum;
}
