/// <summary>
/// Three shapes coded 1 to 3, so the default value 0 has no name.
/// </summary>
public enum GuideEffectType
{
	CIRCULAR = 1,
	RECT = 2,
	CARD = 3,
}
