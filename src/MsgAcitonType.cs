/// <summary>
/// Integer action codes grouped by feature rather than sorted, so 1226 to 1251 and 1720 to 1767 sit
/// beside 11 to 52 and 8018 to 8031. Every value is explicit and distinct, so each integer maps
/// back to at most one member. None holds 0, and no other member uses it.
/// </summary>
public enum MsgAcitonType
{
	//防止外网协议号刚好为0
	None = 0,

	//系统找回
	AskSystemData = 1228,
	SystemFindBackBuySingle = 1229,
	SystemFindBackBuyAll = 1230,

    //爬塔
    TowerCardTimesRequire = 8030,
    TowerCardTurnRequire = 8031,
    EIORequireBeging= 1226,
    EIORequireGet= 1227,
    OutDeath=1251,

    //场景
    TouchSceneItem=1720,
    FlyToScene=1721,
    AskCountryWarTime=1722,
    GetDart=1723,
    AskOPCPreview=1724,
    PetPickUp=1725,
    AskLineInfo=1726,
    CallEveryBody=1727,

    //战场
    BattleUseNum=1760,
    MatchBattle=1761,
    TeamateLeaderEnter=1762,

    //爬塔（拳击会）
    ClimbTowerData=1763,
    ClimbTowerReset=1764,
    ClimbTowerChallenge=1765,
    ClimbTowerSweep=1766,
    ClimbTowerFirstReward=1767,

    //宠物
    AskPetList=11,
    ActivePet=12,
    CancelActivePet=13,
    GetPet=31,
    UsingPetMetiers=51,
    UsePetSkillBook=52,

	//成就
	AchievementData = 8018,
	AchieveReward = 8019,
	AchieveTotalData = 8020,
	AchieveLevel = 8021,
    AbyssFly = 8024
}
