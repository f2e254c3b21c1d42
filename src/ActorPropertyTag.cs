/// <summary>
/// Property kinds that key ActorData.propertyValueDic; NULL is zero.
/// </summary>
public enum ActorPropertyTag
{
	NULL = 0,
	HPLIMIT = 1,
	INT = 2,
	ATK = 3,
}
