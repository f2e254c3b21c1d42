/*
 * A fly point (teleport gate) of the scene, placed from its FlyPointConfig row; its id is the
 * row's id.
 */
public class FlyPoint : InteractiveObject
{
    public FlyPointRef refData;

    protected void Awake()
    {
        typeID = ObjectType.FlyPoint;
    }
}
