public class ServerMSGRef
{
	public int id;
}
