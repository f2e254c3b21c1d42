public enum SceneType
{
    NONE = 100,
    PEACEFIELD = 0,    //和平区
    CAMPFIELD = 1,     //阵营区
    SCUFFLEFIELD = 2,  //混战区
	CITY = 3,   //城市
	DUNGEONS = 4,
    ARENA = 5,
	BATTLEFIELD = 6,  //跨服战战场
	COUNTRYWARFIELD = 7,  //国家战场
	SKYLADDER = 8,  //天空之梯
}
