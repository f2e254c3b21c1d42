public class DiamondRef
{
	public int id;
	public int diamondPosition;
	public int item;
	public string picture;
	public string diamonName;
	/// <summary>
	/// 在本部位的第几颗
	/// </summary>
	public int order;
	/// <summary>
	/// 开启等级
	/// </summary>
	public int openLv;
	public ActorPropertyTag attribute;
	/// <summary>
	/// 每级属性值
	/// </summary>
	public int value;
}
