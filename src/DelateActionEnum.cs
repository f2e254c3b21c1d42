/// <summary>
/// An enum with a single member, whose value 10000 marks the no-impeachment case.
/// </summary>
public enum DelateActionEnum
{
	DEFAULTVOTES = 10000,	//无人发起弹劾
}
