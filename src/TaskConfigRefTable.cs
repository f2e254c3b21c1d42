/*
 * Asset table whose infoList holds the TaskConfigRef rows, starting out empty.
 */
using System.Collections.Generic;

public class TaskConfigRefTable : AssetTable
{
	public List<TaskConfigRef> infoList = new List<TaskConfigRef>();
}
