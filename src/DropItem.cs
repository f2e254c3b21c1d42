/*
 * A dropped item standing in the scene, found by its server id (id) like any scene object.
 */
public class DropItem : InteractiveObject
{
}
