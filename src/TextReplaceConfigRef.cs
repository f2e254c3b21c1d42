public class TextReplaceConfigRef
{
	public int id;
}
