/*
 * How a quest step is carried out; NONE is the zero default.
 */
using UnityEngine;
/// <summary>
/// 任务内容类型
/// </summary>
public enum TaskContentType
{
    NONE = 0,
    NPC_FUNCTION = 1,  ///< NPC功能项
    DO_SOMETHING = 2,  ///< 直接做事
    GOTO_SCENE = 3,  ///< 直接传送场景
}
