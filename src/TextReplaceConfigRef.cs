/// <summary>
/// One text-replacement row: an id and its textReplace string.
/// </summary>
public class TextReplaceConfigRef
{
	public int id;
	public string textReplace;
}
