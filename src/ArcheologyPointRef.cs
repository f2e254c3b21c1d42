public class ArcheologyPointRef
{
	public int id;
}
