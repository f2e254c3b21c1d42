/// <summary>
/// One TreasuresActive row, which holds only its id.
/// </summary>
public class TreasuresActiveRef
{
	public int id;
}
