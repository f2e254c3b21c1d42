/*
 * One limited-time gift bag, by id.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Always 4 bytes: one little-endian uint bag id, read and written with no prefix, so each list
    /// entry takes exactly 4 bytes.
    /// </summary>
    public class flash_gift_bag_list
    {
        public uint bag_id;

        public void fromBinary(ByteReader reader)
        {
            bag_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(bag_id);
        }
    }
}
