/*
 * The family of an item, as the equipment table numbers it; weapons and armor are equipment.
 */
public enum EquipmentFamily
{
    WEAPON = 0,         //武器
    ARMOR = 1,          //防具
    NORMAL = 2,         //普通道具
    CONSUMABLES = 3,    //消耗品
    MOUNT = 4,          //坐骑
    PET = 5,            //宠物
    ENTOURAGE = 6,      //英雄
}
