/// <summary>
/// Two members with implicit values, so None is 0 and FightTask is 1.
/// </summary>
public enum ItemUseGroup
{
	None,
	FightTask
}
