/// <summary>
/// Explicit integer codes. None through Inscription run from 0 to 49 without gaps, then Toppk is
/// 51, Forge is 52 and Title is 99, with 50 and the values between unused. A separate block from
/// 150 to 155 holds the members named Guild, and FittingRoom follows at 156. Because every value is
/// set explicitly, reordering members keeps their numbers. Changing a value changes which member a
/// stored or exchanged integer maps to.
/// </summary>
public enum FunctionType
{
    None = 0, 
    Task = 1,
    Achievement = 2, 
    Help = 3, 
    Role = 4,
    Bag = 5, 
    Forging = 6, 
    Skill = 7, 
    Relic = 8, 
    Entourage = 9, 
    Pet = 10, 
    Mount = 11, 
    Map = 12,
    Setting = 13, 
    Union = 14,
    Friend = 15, 
    Rand = 16, 
    Treatment = 17, 
    Dragon = 18, 
    Mall = 19, 
    Explore = 20, 
    TestField = 21, 
    Luck = 22, 
    Gift = 23, 
    Activate = 24, 
    HeroBattle = 25, 
    Camp = 26, 
    Boss = 27, 
    Arena = 28, 
    Abyss = 29,
    Dart = 30,
    SafeDart = 31,
    PlayCircle = 32,
    CallBoss = 33,
    StoryDungon = 34,
    FightPVP = 35,
    SearchSand = 36,
    WorldFight = 37,
    Tarot = 38,
    TFBox = 39,
    Miliatry = 40,
    FightWorld = 41,
    CampPost = 42,
    PeakLevel = 43,
    Growhappy = 44,
    SevenTarget = 45,
    HeroExpedition = 46,
    BoxClub = 47,
	Powerfurnace = 48,
	Inscription = 49,
    Toppk = 51,
	Forge = 52,
	Title = 99,
    
	
	//互动玩法
	GuildWages = 150,//工资
	GuildRedBox = 151,//公会红包
	GuildHeroRent = 152,//英雄租赁
	GuildDungeon = 153,//公会副本
	GuildTask = 154,//公会任务
	GuildStore = 155,//公会店铺

    FittingRoom = 156,//试衣
    }
