/*
 * Trial open-day kinds numbered from 1, so default(TrialsOpenType) matches no member.
 */
using UnityEngine;

//试炼开放日类型
public enum TrialsOpenType
{
    Exp = 1,//经验开放日
    Gold = 2,//银两室
    Grass = 3,//草药室
}
