/*
 * A state machine: it starts in initState, runs the current state's action each Update, and on an
 * event that one of the current state's transitions takes it leaves that state for the target.
 */
namespace fsm
{
    public class StateMachine
    {
        public State initState;
        protected State curState;

        public void Start()
        {
            curState = initState;
            if (curState != null && curState.onEnter != null)
            {
                curState.onEnter(null, curState, null);
            }
        }

        public void Update()
        {
            if (curState != null && curState.onAction != null)
            {
                curState.onAction(curState);
            }
        }

        public void Send(int _eventID)
        {
            if (curState == null) return;
            Event e = new Event(_eventID);
            for (int i = 0; i < curState.transitions.Count; i++)
            {
                EventTransition transition = curState.transitions[i];
                if (transition.Check(e))
                {
                    State from = curState;
                    if (from.onExit != null)
                    {
                        from.onExit(from, transition.target, e);
                    }
                    curState = transition.target;
                    if (curState.onEnter != null)
                    {
                        curState.onEnter(from, curState, e);
                    }
                    return;
                }
            }
        }
    }
}
