/*
 * One drawn reward: its item type, item id and count.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Always 12 bytes: type, id and count as little-endian uints, with fromBinary reading them in
    /// the order toBinary writes.
    /// </summary>
    public class draw_item_list
    {
        public uint draw_item_type;
        public uint draw_item_id;
        public uint draw_item_num;

        /// <summary>
        /// There is no size prefix, so a list of these is read by count alone: three entries take
        /// 36 bytes.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            draw_item_type = reader.Read_uint();
            draw_item_id = reader.Read_uint();
            draw_item_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(draw_item_type);
            writer.write_int(draw_item_id);
            writer.write_int(draw_item_num);
        }
    }
}
