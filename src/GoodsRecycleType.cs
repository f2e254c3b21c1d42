/// <summary>
/// Coded 1 for NO and 2 for YES, so a zero-initialized field matches neither.
/// </summary>
public enum GoodsRecycleType
{
	NO = 1,
	YES = 2
}
