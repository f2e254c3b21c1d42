/*
 * Kinds of object an effect can apply to, with NONE as the zero default.
 */
using UnityEngine;

/// <summary>
/// 效果对象
/// </summary>
public enum TargetType
{
    NONE = 0,
    MAINPLAYER = 1,     ///<主角
    MONSTER = 2,           ///<怪物
    NPC = 3,           ///<npc
    SCENEITEM = 4,      ///<场景中的传送阵等物体
}
