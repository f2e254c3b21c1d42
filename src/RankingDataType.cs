public enum RankingDataType
{
	WorldFight = 1,//世界战力
    CampFightTwo=2,//第二国累计战力
    CampFightThree=3,//第三国累计战力
    Lev=4,//等级 
	EntourageFight=5,//随从战力
    Wealth = 6,//财富
    Achievement = 7,//成就
    CampHonorTwo = 8,//第二国当日使命
    CampHonorThree = 9,//第三国当日使命
	MilitaryHonorTwo = 10,//第二国军衔总领取量
	MilitaryHonorThree = 16,//第三国军衔总领取量
	Warrior=11,     //战士
    Knight=12,   //骑士 法师
    Mage = 13,//法师
    Arena = 14,//竞技场
    Admired = 15,//赞美
    Box = 17,//界宝
    Toppk=21,//巅峰对决
}
