/*
 * Turning choice for an action, with NONE as the zero default.
 */
using UnityEngine;

/// <summary>
/// 转向类型
/// </summary>
public enum TurnType
{
    NONE = 0,
    TURN = 1,       ///<转向
    NOTTURN = 2,    ///<不转向
}
