/*
 * A list entry of an item and its count.
 */
namespace st.net.NetBase
{
    public class item_list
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
