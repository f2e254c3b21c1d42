/*
 * A skill's config row: its class, name, text, icon, base rune, other runes, and level limit.
 */
using System.Collections.Generic;

public class SkillMainConfigRef
{
	public int skillId;
	public int skillRole;
	public string skillName;
	public string skillDes;
	public string skillIcon;
	public int baseRune;
	public List<int> proRune = new List<int>();
	public int maxLv;
}
