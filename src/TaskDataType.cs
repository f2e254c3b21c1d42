/*
 * Quest groupings numbered implicitly 0, 1 and 2, so reordering changes their values.
 */
using UnityEngine;
/// <summary>
/// 任务数据类型
/// </summary>
public enum TaskDataType
{
    Started,        //< 已开始任务
    UnStart,        //< 未开始任务
    Ended,          //< 终结任务
}
