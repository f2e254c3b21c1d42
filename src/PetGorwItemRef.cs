public class PetGorwItemRef
{
	public int id;
	/// <summary>
	/// 喂养（成长）用的物品
	/// </summary>
	public int itemId;
}
