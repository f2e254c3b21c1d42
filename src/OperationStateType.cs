/// <summary>
/// Three operations coded 1 to 3, so the default 0 names none.
/// </summary>
public enum OperationStateType
{
	ADD = 1,
	DELETE = 2,
	UPDATE = 3
}
