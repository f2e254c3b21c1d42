public class MountequipRef
{
	public int id;
}
