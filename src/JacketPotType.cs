public enum JacketPotType
{
	RANDCHEST = 0,       //随机宝箱
	TINYSTORE = 1,       //寻宝小店
	PLAYERCIRCLE = 2,    //玩家睿台
	LUCKYCIRCLE = 3,     //祈福碑
	SYSTEMFINDBACK = 4,  //系统找回 
	GOLDBOX = 5,		 //黄金宝箱
}
