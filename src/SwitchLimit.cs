/*
 * Two-valued action restriction; with no zero member, default(SwitchLimit) matches neither value.
 */
using UnityEngine;
/// <summary>
/// 行动限制类型
/// </summary>
public enum SwitchLimit
{
    Limit = 1,
    NotLimit = 2,
}
