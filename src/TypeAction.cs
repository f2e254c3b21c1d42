/*
 * Movement modes numbered from 1; a zero value names none of them.
 */
using UnityEngine;

public enum TypeAction
{
    MOVE = 1,   ///<顺着目标点进行移动
    LEAD = 2,   ///<引导目标点进行移动
    FOLLOW = 3, ///<跟从目标（瞬移进行）
    AVOID = 4,  ///<远离目标（瞬移）
}
