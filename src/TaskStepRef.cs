/*
 * One step of a task in the task table: its texts, coin and experience, the npcs it is taken from
 * and committed to, its requirements, target position and conditions; TaskConfigRef finds steps by
 * step number.
 */
using System.Collections.Generic;

public class TaskStepRef
{
	public TaskType sort;
	public string name = string.Empty;
	public string des = string.Empty;
	public string target = string.Empty;
	public int coin;
	public int exp;
	public TaskNpc takeFromNpc = new TaskNpc();
	public int task;
	public int step;
	public int taskRow;
	public int need_task;
	public int need_task_step;
	public int need_lev;
	public int need_prof;
	public int camp;
	public TaskNpc commitNpc = new TaskNpc();
	public TaskContentType contentType;
	public int contentValue;
	public int targetX;
	public int targetZ;
	public int previewBoss;
	public List<TaskConditionRef> conditionList = new List<TaskConditionRef>();
}
