/*
 * The body part an item is worn on, as the equipment table numbers it; 0 is not wearable.
 */
public enum EquipSlot
{
    None = 0,
}
