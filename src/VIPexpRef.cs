public class VIPexpRef
{
	public int level;
	public int exGuildDonateTimes;
	public bool yell;
}
