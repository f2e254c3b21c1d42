public class DropContentRef
{
	public int id;
	public int dropContentId;
}
