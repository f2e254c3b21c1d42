/*
 * Constants of the bag: the slot of an item that is not equipment.
 */
public static class InventoryConst
{
    public const EquipSlot INVALID_SLOT = EquipSlot.None;
}
