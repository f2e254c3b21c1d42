/*
 * One trophy of a guild dungeon: the item, my place in its queue (0 = not queued), how many there
 * are and how many queue.
 */
namespace st.net.NetBase
{
    public class guild_trophy_list
    {
        public uint item_id;
        public uint apply_position;
        public uint item_num;
        public uint queued_num;

        public void fromBinary(ByteReader reader)
        {
            item_id = reader.Read_uint();
            apply_position = reader.Read_uint();
            item_num = reader.Read_uint();
            queued_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(item_id);
            writer.write_int(apply_position);
            writer.write_int(item_num);
            writer.write_int(queued_num);
        }
    }
}
