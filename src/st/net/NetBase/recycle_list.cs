/*
 * An item to salvage and how many of it.
 */
namespace st.net.NetBase
{
    public class recycle_list
    {
        public uint item_id;
        public uint item_num;

        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();
            item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(item_id);
            writer.write_int(item_num);
        }
    }
}
