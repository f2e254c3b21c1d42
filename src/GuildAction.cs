public enum GuildAction
{
    GUILDLIST = 1036,
	REPLY = 1037,
	DONATE = 1038,
	OUTGUILD = 1039,
	POSITIONCHANGE = 1040,
    CREATEGUILD = 1041,
    JOINGUILD = 1045,
	CHECKDETAILS = 1048,
	SEARCHGUILD = 1050,
	MEMBER = 1053,                  //工会成员
	PUBLICINFO = 1054,              //工会信息
	BUILDINGUP = 1055,
	BUILDINGLIST = 1056,
	DONATERECORD = 1057,
	DUNGEON = 1058,
	DUNGEONSTATE=1059,
	SPOILS = 1060,					//查看战利品
	OPENDUNGEON = 1061,			//开启墓穴
	ENTERDUNGEON = 1062,		//请求进入墓穴
	RESET = 1063,				//重置副本
	DAMAGE = 1064,				//伤害统计
	QUEUED = 1065,				//排队列表
	REVISENOTICE = 1066,		//修改公告
	NEWMEMBER = 1075,			//最新成员
	JOINBYNAME = 1097,
    GUILDPOSITION = 1259,//职位的修改和人员数量
    JoinUs = 1262, //自动招人

    RequireJoinGuilde = 1263, //自动招人

    ASKDELATEINFO = 1268,    //请求弹劾
	DELATECHAIRMAN =1269 ,	//弹劾
	GUILDAPPLY = 1293,//申请设置

    REQUEST_DELATE_INFO = ASKDELATEINFO,
    DELATE_CHAIRMAN = DELATECHAIRMAN,
    REQUEST_WAGES = 1700,       //发工资
    REQUEST_REDBOXTIMES = 1701, //红包次数
    REQUES_REDBOXINFO = 1702,   //红包信息
    SEND_REDBOX = 1703,         //发红包
    GOT_REDBOX = 1704,          //抢红包
    GOT_RANKREWAED = 1705,      //领取排名奖励
    REQUEST_DUNGEONS = 1706,    //组队副本信息
    REQUEST_TEAMINFO = 1707,    //组队副本队伍信息
    INTO_DUNGEONTEAM = 1708,    //进入组队副本
    DISMISS_DUNGEONTEAM = 1709, //解散团队
    AGREE_GUILDINFOTEAM = 1710, //同意组队
    REJECT_DUNGEONTEAM = 1711,  //拒绝组队
    CALL_UPON = 1712,           //带人
    QUIT_TEAM = 1713,           //退队

}

public enum GuildFunctionType

{
	Chairman = 1,  //会长

	OpenWnd = 2,   //打开界面

	Receive = 3,   //领取

	OpenDungeon = 4, //开启公会副本

	OpenHero = 5,  //租用英雄
	OpenTask = 6,  //公会任务
}
public enum GuildMemPosition
{
	MEMBER = 4,			//成员
	ELDER = 3,			//长老
	VICECHAIRMAN = 2,	//副会长
	CHAIRMAN = 1		//会长
}
