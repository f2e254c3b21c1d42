/// <summary>
/// The NPC a task step is taken from.
/// </summary>
public class TaskNpc
{
	public int npcID;
}
