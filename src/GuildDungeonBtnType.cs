	
public enum GuildDungeonBtnType
{
  DESBTN=0,//重置公会副本
  DAMAGEBTN=1, //公会副本伤害统计排行
}
