/*
 * Walks the actor to destPos; done on arrival.
 */
using UnityEngine;

public class Command_MoveTo : Command
{
    public Vector3 destPos;
    protected bool started = false;

    public override bool Tick(SmartActor _owner)
    {
        if (!started)
        {
            started = true;
            _owner.moveFSM.MoveTo(destPos);
        }
        return !_owner.moveFSM.isMoving;
    }
}
