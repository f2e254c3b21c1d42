/*
 * An actor's animation state: which clip plays now (idle, move, combat idle, dead), chosen each
 * frame once the state machine runs.
 */
using UnityEngine;

/// <summary>
/// Update picks curAnimationName only after StartStateMachine has run; once the actor is Dead,
/// Update returns early and the dead clip stays.
/// </summary>
public class ActorAnimFSM : MonoBehaviour
{
    public enum EventType
    {
        Idle = 1,
        Move = 2,
        Dead = 3,
    }

    protected string idleName = "idle";
    protected string moveName = "move";
    /// <summary>
    /// Plays the plain idle clip until SetupCombatAnimationName sets a combat clip.
    /// </summary>
    protected string combatIdleName = "idle";
    protected bool inCombat = false;
    protected bool isRunning = false;
    protected EventType curState = EventType.Idle;
    /// <summary>
    /// 当前播放的动画
    /// </summary>
    public string curAnimationName = string.Empty;

    public void SetupIdleAndMoveAnimationName(string _idle, string _move)
    {
        idleName = _idle;
        moveName = _move;
    }

    public void SetupCombatAnimationName(string _combatIdle)
    {
        combatIdleName = _combatIdle;
    }

    /// <summary>
    /// 战斗中（待机用战斗待机动画）
    /// </summary>
    public void SetInCombat(bool _inCombat)
    {
        inCombat = _inCombat;
    }

    public void StartStateMachine()
    {
        isRunning = true;
        curState = EventType.Idle;
    }

    /// <summary>
    /// Sets the dead clip at once, even before StartStateMachine; only StartStateMachine puts the
    /// state back to Idle.
    /// </summary>
    public void Dead(bool _immediately)
    {
        curState = EventType.Dead;
        curAnimationName = "dead";
    }

    /// <summary>
    /// Subclasses override this to pick the next state; the base keeps the current one, so a plain
    /// FSM stays Idle.
    /// </summary>
    protected virtual EventType NextState()
    {
        return curState;
    }

    protected void Update()
    {
        if (!isRunning || curState == EventType.Dead) return;
        curState = NextState();
        // Move plays moveName; any other state plays combatIdleName in combat and idleName
        // otherwise.
        curAnimationName = curState == EventType.Move ? moveName : (inCombat ? combatIdleName : idleName);
    }
}
