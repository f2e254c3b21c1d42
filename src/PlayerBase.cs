/*
 * A player character in the scene: the main player or another player.
 */
public class PlayerBase : SmartActor
{
    protected override void Awake()
    {
        base.Awake();
        typeID = ObjectType.Player;
    }
}
