/*
 * A mount skin the player has: its type (Illusion id).
 */
namespace st.net.NetBase
{
    public class skin_list
    {
        public uint type;

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
        }
    }
}
