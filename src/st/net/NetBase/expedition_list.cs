/*
 * An expedition task in progress, by id.
 */
namespace st.net.NetBase
{
    public class expedition_list
    {
        public uint id;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
        }
    }
}
