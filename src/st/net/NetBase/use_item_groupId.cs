/*
 * An item group and the times it was used today.
 */
namespace st.net.NetBase
{
    public class use_item_groupId
    {
        public uint group_id;
        public uint group_id_time;

        public void fromBinary(ByteReader reader)
        {
            group_id = reader.Read_uint();
            group_id_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(group_id);
            writer.write_int(group_id_time);
        }
    }
}
