/// <summary>
/// One trap row, which holds only its trapId.
/// </summary>
public class TrapRef
{
	public int trapId;
}
