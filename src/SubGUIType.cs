/*
 * Names every interface sub-panel the client can open, each with a fixed integer. Panels are
 * grouped under headings such as shop, guild, rankings, forging and preview. Every member has an
 * explicit value, so the numbers stay the same when entries are moved or inserted. A new panel
 * should take the next unused number.
 */
using UnityEngine;

/// <summary>
/// subgui的分类
/// </summary>
public enum SubGUIType
{
    /// <summary>
    /// NONE is 0, so default(SubGUIType) and any uninitialised field of this type read as NONE
    /// rather than as a real panel.
    /// </summary>
    NONE = 0,
    CHOOSE_CHAR = 1,    ///< 角色选择
    CREATE_CHAR = 2,    ///< 角色创建

    ENTOURAGE_BRIEF = 3,    ///< 随从简要
    ENTOURAGE_EQ = 4,   ///< 随从装备
    ENTOURAGE_FETTERS = 5,  ///< 随从羁绊
    MOUNTFEED = 6,  ///< 坐骑喂养
    MOUNTEQ = 7,    ///< 坐骑装备
    SYSTEM_SETTING_RENDER = 8,  ///< 系统设置：渲染质量设置
    SYSTEM_SETTING_ID = 9,  ///< 系统设置：账号管理


    /* 商店 */
    NORMALMALL = 10,    ///< 普通商店

    /* 奖励 */
    DAILYCHECK = 11,    ///< 每日签到
    DAILYACTIVE = 12,   ///< 每日活跃
    /* 公会 */
    GUILDINFO = 13,     /// 公会信息
    TEAMSETTING = 14,   ///公会设置

    INFORMATION = 15,   ///信息
    TITLE = 16,     ///称号
    /* 预览 */
    PREVIEWEQUIP = 17,  ///< 预览装备
    PREVIEWINFORMATION = 18,    ///< 预览信息
    PREVIEWENTOURAGE = 19,    ///< 预览随从
    PREVIEWRELIC = 20,  ///< 预览战魂

    GUILDBUILDING = 21, ///公会建筑
    GUILDDUNGEON = 22,  ///公会副本

    UNION_RANK = 23,    ///联盟排行
    CLAN_RANK = 24,    ///家族排行
    LEV_RANK = 25,   ///等级排行

    /* 世界地图 */
    WORLDMAP = 26,  ///< 世界地图

    /* 单走 */
    CHANGELINE = 27,

    /*奖励*/
    SEVENDAYSREWARDSUBWND = 28,     ///7日活动
    PLAYERLEVELSUBWND = 29,         ///升级奖励
    ONLINEREWARDSUBWND = 30,        ///在线奖励
    CHARGEREWARDSUBWND = 31,        ///VIP奖励

    TRIALSDIFFICULT = 32,         //试炼副本难度选择

    //阵营战(血色霸主)：
    CAMPBASE = 33,  //阵营主界面
    CAMPFIGHT = 34, //阵营战主界面

    /* 空城降龙 */
    DRAGON = 35,     ///<降龙界面

    ADMIRED_RANK = 36,     ///<仰慕度排行

    STRENG = 37,    ///<锻造淬炼
    STARUP = 38,    ///<锻造升星
    RECAST = 39,     ///<锻造重铸
    INLAY = 40,      ///<锻造镶嵌

    /*SDKReward*/
    SDKREWARD = 41,      ///<平台奖励

    SKILLUPGRUADE = 42,    ///技能升阶界面

    MASTERY = 43,       ///掌握技能界面

    ARENA_RANK = 44,

    RECYCLE = 45,       ///回收
    SYNTHESIS = 46,


    ACHIEVETOTAL=47,
    ACHIEVEKIND=48,

    COSMETIC=49,    ///皮肤

    FIRSTCHARGE = 50,  ///<首冲界面

    WEEKCHARGE = 51,  ///<周冲界面


    LOGINREDREWARD = 52,             ///<红包界面

    GROWREWARD = 53, //英灵之路
    PEAKLV = 54,
    RECHARGE = 55,
    VIP = 56,

    MILITARYBASE = 57,  ///<军团信息
    MILITARYMALL = 58, ///<军团商店

    QUEUE = 59,     ///<排行
    RANDBOX = 60,   ///<城市宝箱
    TINYSTORE = 61,//tiny商店
    MOUNTCHANGE = 62,

    /* 国战 */
    COUNTRYFIGHTBASE = 63,  ///国战主页面
    COUNTRYFIGHTRECORD = 64,    ///国战历史排名

    BATTLERECORD=65,
    GUILDEDAILY=66,

    PLAYERCIRCLE=67,

    //分享界面
    SHAREGAMEWND=68,
    PETFOUDATION=69,
    PETIMPROVEMENT=70,

   //英雄觉醒
    HEROAWAKE=71,
    //装备精炼
    EQUIPIMP=72,
    //GS
    GS=73,//各系统Gs关联界面
    //穿越随机
    CONTINUE=74,//穿越随机界面
    ACCRUED=75,//穿越奖励
    ALONE=76,//穿越随机单界面
    //超级礼包
    SUPERPRESENT=77,
    //系统找回
    SYSTEMFINDBACK=78,

   //国家穿越
    COUNRYTASK = 79,

    //许愿池
    LUCKYCIRCLE=80,

    //成长基金
    AchieveMainSubWnd = 81,
    //成就升级基金
    AchieveSonSubWnd = 82,

    //藏宝珠
    TREASUERBOOKSUBWND = 83,

    //预览界面坐骑
    PREVIEWPET =84,
    PREVIEWMOUNT = 85,

    //活动七日
    ACTIVITYEVERYDAYS = 86,

   //王席争霸
    KINGSQUAREWAR=87,
    //开服排行榜
    OPENLEVELRANK=88,
    //开服冲榜
    OPENWARFARE =89,
    OPENHERORANK=90,
    OPENGSRANK=91,
    //七日好礼
    SEVENTARGET =92,

    //英雄远征任务
    HEROEXPEDITIONTASK=93,
    HEROEXPEDITIONDOINGTASK=94,
    //英雄技能
    GUILDHEROWND=95,

    //工会等级
    OPENGUILDRANK=96,

    //礼包兑换界面
    EXCHANGE=97,
    //节日登陆
    FESTIVALLOGIN=98,

    //活动_密码红包
    PASSWORDREDBAG=99,
     //幸运金宝箱
    GOLDBOX=100,

    //侍从神机
    ENTOURAGE_MASTERY=101,
    //灵泉仙汤
    POWERPOT=102,//五灵之力界面
    PREVIEWSKILL=103,//预览技能

    //琴棋书画分页
    TREASURESSUBONEWND=104,//琴棋书画分页1
    /// <summary>
    /// The three tab pages are numbered one after another from 104, so page n maps to 103 + n: page
    /// 1 is 104, page 2 is 105 and page 3 is 106.
    /// </summary>
    TREASURESSUBTWOWND=105,//琴棋书画分页2
    TREASURESSUBTHREEWND=106,//琴棋书画分页3

    FRIENDS=107,
    ENEMY=108,
    BLACKLIST=109,
    SUIT=110,
    CLOTH=111,//衣服界面
    PETSKill=112,//宠物技能
    /// <summary>
    /// The values run from 0 to 113 without gaps, so PETCOLLECT is the highest. The next new member
    /// would be 114; reusing any lower number would make two panels share one value.
    /// </summary>
    PETCOLLECT=113,//宠物图鉴
}
