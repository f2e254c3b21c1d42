public class SysOpenRef
{
	public int id;
	public int openTask;
	public int step;
	public int sysId;
	public string sysName;
}
