/*
 * The kinds of objects a game stage holds; a scene object is found by its kind and server id.
 */
public enum ObjectType
{
    Unknown = 0,
    Player = 1,
    MOB = 2,
    NPC = 3,
    DropItem = 4,
    Pet = 5,
    FlyPoint = 6,
}
