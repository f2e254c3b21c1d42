public enum MallType
{
	NONE = 0,
	RECOMMEND = 1,	//推荐
	STRENG =  2,	//强化石
	GEMS = 3,    //宝石
	SURFACE = 4, //外形
	COMMON = 5,  //通用
	EVERYDAYLIMIT = 6, //每日限购
	HORNORMALL = 20,  //荣誉商店
	HEROMALL = 50,  //英雄租赁商店
	TIMELIMIT  = 60,  //限时礼包
	JACKPOT    = 70,  //寻宝界面
	GUILDMALL = 80,  //公会商店 
	NPCMALL = 90,  //NPC商店 

	VIP = 7, //VIP商店

	DUNGEONMALL = 8, //副本商店

    TOPPK = 9,//巅峰商店
}
