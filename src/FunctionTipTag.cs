public enum FunctionTipTag
{
    None = 0,//没有 
    Task = 1,//任务 
    Achievement = 2,//成就 
    Help = 3,//帮助 
    Role = 4,//角色 
    Bag = 5,//包 
    Forging = 6,//强和烙
    Skill = 7,//技能 
    Relic = 8,//改造 
    Entourage = 9,//随从 
    Pet = 10,//宠物 
    Mount = 11,//坐骑 
    Map = 12,//地图 
    Setting = 13,//系统设置 
    Union = 14,//联盟 
    Friend = 15,//好友 
    Rand = 16,//竞技场 
    Treatment = 17,//治疗 
    Dragon = 18,//龙神 
    Mall = 19,//商城 
    Explore = 20,//探险 
    TestField = 21,//试炼场 
    Luck = 22,//幸运转盘 
    Gift = 23,//豪礼相送 
    Activate = 24,//每日活动 
    HeroBattle = 25,//英雄战场 
    Camp = 26,//军团 
    Boss = 27,//野外BOSS 
    Strenge = 28,//强化 
    StarUp =29,//升星

    Inlay = 30,//镶嵌 
    Military = 40,//军衔 
    Toppk = 51,//巅峰商城


    Mastery = 100,//精通
    DailyHelper = 101,//每日助手
    Adventure = 102,//奇遇
    Arena = 103,//竞技场
    PostReward = 104,//使命奖励
    SearchTreasure = 105,//寻宝
    OpenTrials = 106,//开启试炼小队
    OpenGebuling = 107,//开启铁匠游戏
    Horsefood= 108,//马粮采集
    ABYSS = 109,//深渊.
    StoryDungon = 110, //关卡
    AchievementLei = 111,//成就(类型51)
    HeroExpedition = 112,//英雄远征
    BoxClub = 113,//拳击会
	Forge = 114,//铸造
}
