/*
 * An event sent to a state machine, named by its id.
 */
namespace fsm
{
    public class Event
    {
        public int id;

        public Event(int _id)
        {
            id = _id;
        }
    }
}
