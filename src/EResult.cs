/// <summary>
/// Result of an asset load. Success, Succeed and Sucessful are one value, as the loaders test all three spellings.
/// </summary>
public enum EResult
{
	Success = 0,
	Succeed = Success,
	Sucessful = Success,
	Failed,
}
