public enum MountEqPosition
{
	SADDLE = 0,//马鞍
	HORSESHOE = 1,//马蹄铁
    HEAD = 2,//头饰
	ARMOR = 3,//盔甲
    REINS = 4,//缰绳
    FOOT = 5,//脚蹬
}
