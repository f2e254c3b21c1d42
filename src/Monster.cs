/*
 * A monster of the scene.
 */
public class Monster : SmartActor
{
    protected override void Awake()
    {
        base.Awake();
        typeID = ObjectType.MOB;
    }
}
