/// <summary>
/// One system opening: the task, step and level that open it, and its texts.
/// </summary>
public class SysOpenRef
{
	public int id;
	public int openTask;
	public int step;
	public int sysId;
	public string sysName;
	public int position;
	public int guildId;
	public string icon;
	public string des;
	public string text;
	public int openLvl;
}
