/// <summary>
/// A SignsRef row, and its only field is id; SignsRefTable.infoList lists these rows.
/// </summary>
public class SignsRef
{
	public int id;
}
