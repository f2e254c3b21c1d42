/*
 * Says how many targets an attack affects, with values 0 to 3 set explicitly.
 */
using UnityEngine;

public enum TargetNumType
{
    TARGETSINGLE = 0,       ///<单体攻击
    AOEALL = 1,             ///<多体攻击全体作用
    AOERANDOM = 2,          ///<多体攻击随机作用 (未实现)
    NOEFFECT = 3,          ///<无作用
}
