/// <summary>
/// A condition of a task step: its kind, the count to reach and its data (a scene, a monster or an
/// item, by kind).
/// </summary>
public class TaskConditionRef
{
	public TaskConditionType sort;
	public int number;
	public int data;
}
