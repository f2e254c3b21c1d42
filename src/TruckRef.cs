/// <summary>
/// One truck row: id, name, deposit item, number, task and two rewards.
/// </summary>
public class TruckRef
{
	public int id;
	public string truckName;
	public int depositItemId;
	public int number;
	public int taskid;
	public int killreward;
	public int assistsreward;
}
