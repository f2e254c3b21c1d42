/// <summary>
/// One peak level row: a peakLevel and its exp value.
/// </summary>
public class PeakLevelRef
{
	public int peakLevel;
	public int exp;
}
