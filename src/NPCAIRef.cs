public class NPCAIRef
{
	public int id;
	public int npcId;
}
