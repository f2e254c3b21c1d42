/*
 * The base values of an actor (level, experience, money, HP ...) as the server numbers them in
 * property{sort 2, type}; items of a resource kind name their value by EquipmentRef.serverResId.
 */
public enum ActorBaseTag
{
    Level = 1,
    Exp = 2,
    ExtraExp = 3,
    PeakLv = 4,
    CurHP = 5,
    CurMP = 6,
    Coin = 7,
    Diamond = 8,
    BindDiamond = 9,
    Physical = 10,
    Tird = 11,
    Hornor = 12,
    Emblem = 13,
    VipLevel = 14,
    VipExp = 15,
    FightValue = 16,
    MilitaryLv = 17,
}
