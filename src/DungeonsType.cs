/*
 * The kind of an instance, as the dungeon table gives it per scene; the settlement shows by it.
 */
public enum DungeonsType
{
    NORMAL = 0,     //普通副本
    ARENA = 1,      //竞技场
    CLIMBTOWER = 2, //爬塔
}
