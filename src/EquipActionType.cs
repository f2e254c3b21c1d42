/*
 * What using an item does, as the item table says: nothing special, add a buff, add a costume.
 */
public enum EquipActionType
{
    none = 0,
    add_buff = 1,
    add_dress = 2,
}
