public class PowerFurnRef
{
	public int id;
	public string name;
	/// <summary>
	/// 开启要的玩家等级与装备等级
	/// </summary>
	public int needLv;
	public int needEpLv;
	/// <summary>
	/// 开启和升级用的材料，开启要的材料数与金币
	/// </summary>
	public int item;
	public int openNum;
	public int openCoin;
	public ActorPropertyTag attribute;
}
