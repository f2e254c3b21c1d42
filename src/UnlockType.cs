/*
 * Conditions that unlock a feature, with NONE as the zero default.
 */
using UnityEngine;

/// <summary>
/// 功能解锁类型
/// </summary>
public enum UnlockType
{
    NONE = 0,
    ENTER = 1,
    LEVEL = 2,
    TASK = 3,
}
