public enum MountPropChangeType
{
	ID = 101,//（改变类型只改变资源，不需要服务器传ID）
	EXP = 102,//坐骑经验变动
	EQONE = 103,//马鞍
	EQTWO = 104,//马蹄铁
	EQTHREE = 105,//头饰
	EQFOUR = 106,//盔甲
    EQFIVE = 107,//缰绳
    EQSIX = 108,//脚蹬
	RIDINGSTATE = 110,// 坐骑状态(骑乘或非骑乘)
	MOUNTCHANGE = 111, //坐骑切换
	CRITTIP = 112, //坐骑暴击提示
	

}
