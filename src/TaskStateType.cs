/*
 * Quest progress states with explicit values; UnTake is the zero default.
 */
using UnityEngine;
/// <summary>
/// 任务状态类型
/// </summary>
public enum TaskStateType
{
    UnTake = 0,
    /// <summary>
    /// 未接（支线任务的未接即UnTake）
    /// </summary>
    UnAccept = 0,
    Process = 1,
    Finished = 2,
}
