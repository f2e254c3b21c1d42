/*
 * Another player seen in the scene, built from its OtherPlayerInfo.
 */
using UnityEngine;

public class OtherPlayer : PlayerBase
{
    public static OtherPlayer Create(OtherPlayerInfo _info)
    {
        // The object is named by the server instance id, for example OtherPlayer[42].
        GameObject go = new GameObject("OtherPlayer[" + _info.ServerInstanceID + "]");
        OtherPlayer player = go.AddComponent<OtherPlayer>();
        player.actorInfo = _info;
        // Dead state, move FSM and move events are set up before Init runs, so Init can already
        // use them.
        player.isDead = !_info.IsAlive;
        player.moveFSM = go.AddComponent<ActorMoveFSM>();
        player.RegistMoveEvent(true);
        player.Init();
        return player;
    }
}
