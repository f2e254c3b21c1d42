/*
 * An equipment a hero wears, by its id.
 */
namespace st.net.NetBase
{
    public class equip_list
    {
        public uint equipId;

        public void fromBinary(ByteReader reader)
        {
            equipId = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(equipId);
        }
    }
}
