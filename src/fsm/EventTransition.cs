/*
 * A way out of a state: taken when the machine receives the event of id eventID, it leads to
 * target.
 */
namespace fsm
{
    public class EventTransition
    {
        public State target;
        public int eventID;

        public virtual bool Check(Event _event)
        {
            return _event.id == eventID;
        }
    }
}
