/*
 * One step of the all-server treasure event, by id.
 */
namespace st.net.NetBase
{
    public class all_people_info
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
