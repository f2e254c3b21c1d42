/// <summary>
/// One talk step, known here only by its talk type.
/// </summary>
public class EntourageTalkStepRef
{
	public EntourageTalkType type;
}
