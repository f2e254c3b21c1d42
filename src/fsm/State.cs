/*
 * One state of a state machine: what runs on entering it, each frame in it and on leaving it, and
 * the transitions that lead out of it.
 */
using System;
using System.Collections.Generic;

namespace fsm
{
    public class State
    {
        public string name;
        public StateMachine machine;
        /// <summary>
        /// 进入（从哪个状态，到哪个状态，因为什么事件）
        /// </summary>
        public Action<State, State, Event> onEnter;
        /// <summary>
        /// 离开（从哪个状态，到哪个状态，因为什么事件）
        /// </summary>
        public Action<State, State, Event> onExit;
        /// <summary>
        /// 在此状态中每帧执行
        /// </summary>
        public Action<State> onAction;
        public List<EventTransition> transitions = new List<EventTransition>();

        public State(string _name, StateMachine _machine)
        {
            name = _name;
            machine = _machine;
        }

        /// <summary>
        /// 收到事件_eventID时转到_target
        /// </summary>
        public T Add<T>(State _target, int _eventID) where T : EventTransition, new()
        {
            T transition = new T();
            transition.target = _target;
            transition.eventID = _eventID;
            transitions.Add(transition);
            return transition;
        }
    }
}
