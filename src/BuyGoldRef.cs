public class BuyGoldRef
{
	public int id;
	/// <summary>
	/// 第id次购买花的钻石与得到的金币
	/// </summary>
	public int diamondCost;
	public int goldReward;
}
