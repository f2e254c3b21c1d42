/// <summary>
/// The NPC a task step is taken from (or committed to): what it says then ('|' between pages) and
/// its head icon.
/// </summary>
public class TaskNpc
{
	public int npcID;
	public string dialog = string.Empty;
	public string headIcon = string.Empty;
}
