/*
 * Quest categories keyed by explicit values. UnKnow is 0 and the default, and 1 through 15 run
 * without gaps.
 */
using UnityEngine;
public enum TaskType
{
    UnKnow = 0,                 ///未知
    Main = 1,                   ///主线任务
    Branch = 2,                 ///支线任务
    PostReward = 3,             ///限时悬赏

    CampReward = 4,             ///阵营悬赏

    KillMonster = 5,             ///杀怪任务
    Dart = 6,                   ///押镖任务
    MoveSand = 7,               ///搬沙任务
    RunCircle = 8,              ///跑环任务

    GuildeDaily=9,              ///公会每日任务

    CountryDailyProtect = 10,   ///国战每日（保护）
    CountryDaily = 11,          ///国战每日（正常）

    Daily = 12,                 ///日常

    Offer = 13,                 ///悬赏任务
    Guild = 14,                 ///公会任务

    Grow = 15,                  ///穿越任务

    /// <summary>
    /// Sits far from the 1–15 block, so a new category at 16 would not collide with it.
    /// </summary>
    PostWeekTask = 9999,        ///悬赏周任务 
}
