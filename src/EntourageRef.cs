public class EntourageRef
{
	public int id;
	/// <summary>
	/// 魂石（碎片）物品，激活要的数量
	/// </summary>
	public int needSoulId;
	public int needSoulNum;
	public string petname;
	/// <summary>
	/// 卡片图与头像
	/// </summary>
	public string pic;
	public string headIcon;
}
