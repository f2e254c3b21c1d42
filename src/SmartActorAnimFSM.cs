/*
 * The animation state of an actor's model: moving while its mover moves, idle otherwise; after
 * standing idle for randomLimit seconds it plays the random idle clip once. Move, Idle and
 * IdleImmediate set the state at once; Movie plays the idle clip for a show (a preview), no
 * longer following the mover.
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

    public void Move()
    {
        curState = EventType.Move;
        curAnimationName = moveName;
    }

    public void Idle()
    {
        curState = EventType.Idle;
        curAnimationName = inCombat ? combatIdleName : idleName;
    }

    /// <summary>
    /// 立刻待机，随机待机重新计时
    /// </summary>
    public void IdleImmediate()
    {
        Idle();
        idleSince = Time.time;
    }

    /// <summary>
    /// 展示：只播待机动画，不再跟随移动
    /// </summary>
    public void Movie()
    {
        isRunning = false;
        curState = EventType.Idle;
        curAnimationName = idleName;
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
