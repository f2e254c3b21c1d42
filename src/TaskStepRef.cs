public class TaskStepRef
{
	public TaskType sort;
	public TaskNpc takeFromNpc = new TaskNpc();
	public int task;
	public int step;
}
