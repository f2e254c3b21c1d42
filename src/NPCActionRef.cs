/// <summary>
/// One row of npc actions, holding only an action id.
/// </summary>
public class NPCActionRef
{
	public int actionId;
}
