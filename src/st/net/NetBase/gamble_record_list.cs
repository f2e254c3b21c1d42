/*
 * A list entry of a message; no code here reads a field of it, so it has none yet and takes no bytes.
 */
namespace st.net.NetBase
{
    public class gamble_record_list
    {
        public void fromBinary(ByteReader reader)
        {
        }

        public void toBinary(ByteWriter writer)
        {
        }
    }
}
