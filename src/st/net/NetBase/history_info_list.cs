/*
 * One entry of the player's history: when (server seconds), what (HistoryState: added as a friend,
 * killed by an enemy, praised) and who.
 */
namespace st.net.NetBase
{
    public class history_info_list
    {
        public uint time;
        public uint history_sort;
        public string object_name;

        public void fromBinary(ByteReader reader)
        {
            time = reader.Read_uint();
            history_sort = reader.Read_uint();
            object_name = reader.Read_str();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(time);
            writer.write_int(history_sort);
            writer.write_str(object_name);
        }
    }
}
