/*
 * Lists achievement and quest condition kinds, grouped in blocks of a thousand by category. Combat
 * is 1001 and up, dungeon progress is 2001 and up, items are 3001 and up, activities are 4001 and
 * up, equipment is 6001 and up, maps are 7001 and up, scene items are 8001 and up, and results are
 * 9001 and up. Only the explicit number identifies a member.
 */
using UnityEngine;
/// <summary>
/// 成就类型
/// </summary>
public enum TaskConditionType
{
    /* 1001-2000 部分战斗类成就 */
    KillAnyKindMonster = 1001,      ///< 杀死任意一种怪
    KillOneKindMonster = 1002,      ///< 杀死指定的怪
    KillAnyKindMonsterAnyScene = 1003,          ///< 在指定的场景杀死任意种怪
    KillMonsterAboutFightTask = 1004,           ///战斗任务，杀某些怪

    /// <summary>
    /// Although it is listed among the combat conditions, 2007 falls in the 2001–3000 dungeon
    /// block; the value decides, not the position.
    /// </summary>
    HeroAddLev = 2007,

    /* 2001-3000 部分副本进程类成就 */
    FinishAnyKindMap = 2001,        ///< 在副本中完成任意场战斗
    FinishOneKindMap = 2002,        ///< 在副本中完成指定的战斗
    FinishStoryMap = 2003,          ///< 完成剧情关
    FightClub = 2006,           ///竞技场
    /* 3000-4000 部分物品收集类成就 */
    SubmitOneKindItem = 3001,       ///< 提交指定的道具
    HaveOneKindItem = 3002,          ///< 背包中拥有指定的道具

    /* 活动类成就 */
    UpPlayerLevel = 4001,       ///< 提升玩家等级至指定等级
    WoundedSoliderSee = 4004,       ///小兵看伤
    FrontSee = 4005,        ///最前线
    HeroChanganle = 4006,        ///hero畅玩乐
    BossCall=4007,//召唤boss
    WildBossContention=4008,
    SquareContention=4009,

    DemonSquare=4010,

    RefineWnd=4012,
     //进入鲲鹏之翼模式
     FortressStation=4013,
    //进入精英精英竞技模块
    AreaWnd=4014,
    /* 装备成就 */
    ArmyEquipment = 6001,       ///< 指定的装备部位至此等级
    StrenthenEquipment = 6002,      ///< 指定的装备部位至此强化等级
    /// <summary>
    /// No member takes 6003, so the numbers in this block are not contiguous and cannot be inferred
    /// by counting.
    /// </summary>
    UpStar = 6004,      ///< 指定装备部位炼化等级
    StrenthenNum = 6005,        ///< 多少装备部位强化等级
    UpStarNum = 6006,       ///< 多少装备部位炼化等级
    StrenthenAllNum = 6007,     ///< 多少装备强化等级,全部装备
    UpAllStarNum = 6008,        ///<多少装备炼化等级，全部装备

    /* 地图成就 */
    Map = 7001,     ///< 大地图
    Sports = 7002,      ///< 跑图及挂机

    /*场景道具收集*/
    CollectSceneItem = 8001,    ///< 道具收集

    /*成果类成就*/
    AchieveWnd = 9007,     ///<打宝厅获取宝石
    GemWnd = 9019,     ///<宝石合成
}
