/// <summary>
/// Reminder row; ActiveMinderInfo reads startTime and endTime as seconds of the day.
/// </summary>
public class ActivereMinderRef
{
	public int id;
	public string name;
	public string pic;
	public ActiveMinderType type;
	public int npcId;
	public int sysIdOne;
	public int sysIdTwo;
	public int openLev;
	public int startTime;
	public int endTime;
}
