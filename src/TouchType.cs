/*
 * Skill collision kinds: NONE is zero and the four behaviours are numbered 1 to 4.
 */
using UnityEngine;

/// <summary>
/// 技能碰撞类型
/// </summary>
public enum TouchType
{
    NONE = 0,
    BLOCK = 1,              ///<阻挡
    TOUCH = 2,               ///<接触
    COLLIDE = 3,             ///<碰撞
    ATK = 4,             ///<攻击
}
