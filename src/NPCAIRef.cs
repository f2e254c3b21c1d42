/// <summary>
/// Where an npc stands: NPCInfo uses id as instance id, npcId as kind.
/// </summary>
public class NPCAIRef
{
	public int id;
	public int npcId;
	public int scene;
	public int x;
	public int z;
}
