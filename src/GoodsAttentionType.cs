/// <summary>
/// Two states coded 1 for NO and 2 for YES, so the default 0 names neither.
/// </summary>
public enum GoodsAttentionType
{
	NO = 1,
	YES = 2
}
