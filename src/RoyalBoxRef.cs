/// <summary>
/// A RoyalBoxRef row, and its only field is id; RoyalBoxRefTable.infoList lists these rows.
/// </summary>
public class RoyalBoxRef
{
	public int id;
}
