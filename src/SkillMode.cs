public enum SkillMode
{
	//技能模式
	CLIENTSKILL = 0,//客户端技能
	SCRIPTSKILL = 1,//脚本技能
	PASSIVESKILL = 2,//被动技能
	NORMALSKILL = 3 ,//普通技能
	PARALLELSKILL = 4,//并行技能
}
