public enum SkillType
{
    AOE = 0,//AOE聚气技能
    FOLLOWARROW = 1,//跟踪箭头技能
    DIRECTARROW = 2,//定向箭头技能
	TRAP = 3,  //陷阱技能
	CALL = 4,  //召唤技能
	OTHER = 5,  //其他技能
}
