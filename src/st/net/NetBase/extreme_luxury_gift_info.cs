/*
 * One gift of the luxury-gift event, by id.
 */
namespace st.net.NetBase
{
    public class extreme_luxury_gift_info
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
