public enum SkillTargetType
{
	NONE = 0,//不可选择目标
	ENEMY = 1,//敌人
	SELF = 2,//自己
    TEAMMATE = 3 ,//队友
}
