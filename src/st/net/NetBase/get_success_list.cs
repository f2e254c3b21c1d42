/*
 * One succeeded operation: what was done and the id or value it concerns.
 */
namespace st.net.NetBase
{
    public class get_success_list
    {
        public uint success_action;
        public ulong success_data;

        public void fromBinary(ByteReader reader)
        {
            success_action = reader.Read_uint();
            success_data = reader.Read_ulong();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(success_action);
            writer.write_long(success_data);
        }
    }
}
