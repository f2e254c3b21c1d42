/*
 * An expedition task in progress, by id, and the server time it ends at.
 */
namespace st.net.NetBase
{
    public class expedition_list
    {
        public uint id;
        public uint end_time;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            end_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(end_time);
        }
    }
}
