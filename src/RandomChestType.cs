public enum RandomChestType
{
	Rune = 1,
	DiamomdOneSelect=2,//钻石单抽
	DiamondTenSelect=3,//钻石10连抽
	CoinSelect=4,//铜币单抽
	CommonExchange=5,//无配置

}
