public enum SkillGroup
{
	//技能分组
	DAMAGE = 0,//伤害类
	BENEFIT = 1//利益类
}
