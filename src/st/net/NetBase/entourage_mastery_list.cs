/*
 * A hero's mastery as a list entry; no message here carries it and no code reads a field of it.
 */
namespace st.net.NetBase
{
    public class entourage_mastery_list
    {
    }
}
