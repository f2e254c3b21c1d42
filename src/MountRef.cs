public class MountRef
{
	public int level;
}
