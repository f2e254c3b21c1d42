public class NPCTypeRef
{
	public int id;
}
