/*
 * The animation state of an actor's model: moving while its mover moves, idle otherwise; after
 * standing idle for randomLimit seconds it plays the random idle clip once.
 */
using UnityEngine;

public class SmartActorAnimFSM : ActorAnimFSM
{
    public FXCtrl fxCtrlRef;
    public ActorMoveFSM moveFSMRef;
    /// <summary>
    /// 待机多久（秒）后播随机待机
    /// </summary>
    public float randomLimit;
    protected string randIdleName = string.Empty;
    protected float moveSpeed = 1f;
    protected float idleSince;

    public void SetRandIdleAnimationName(string _name)
    {
        randIdleName = _name;
    }

    /// <summary>
    /// 移动动画的播放速度
    /// </summary>
    public void SetMoveSpeed(float _speed)
    {
        moveSpeed = _speed;
    }

    protected override EventType NextState()
    {
        if (moveFSMRef != null && moveFSMRef.isMoving)
        {
            return EventType.Move;
        }
        if (curState != EventType.Idle)
        {
            idleSince = Time.time;
        }
        return EventType.Idle;
    }

    protected new void Update()
    {
        base.Update();
        if (curState == EventType.Idle && !string.IsNullOrEmpty(randIdleName) && Time.time - idleSince >= randomLimit)
        {
            curAnimationName = randIdleName;
            idleSince = Time.time;
        }
    }
}
