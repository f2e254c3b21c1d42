public enum PasswordRedBagState
{
	/// <summary>
	/// 不可领取
	/// </summary>
	NoGet=0,
	/// <summary>
	/// 可领取
	/// </summary>
	CanGot=1,
	/// <summary>
	/// 已领取
	/// </summary>
	HasGet=2,
}
