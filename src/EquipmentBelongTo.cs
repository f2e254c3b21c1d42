/*
 * Where an item shown by config alone stands: a preview (reward, cost, drop) or worn by default.
 */
public enum EquipmentBelongTo
{
    PREVIEW = 0,    //预览
    EQUIP = 1,      //穿戴
}
