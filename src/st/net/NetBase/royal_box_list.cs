/*
 * A treasure box of the pavilion: its id, when it was got, its state and the seconds left to open it.
 */
namespace st.net.NetBase
{
    public class royal_box_list
    {
        public uint id;
        public uint get_time;
        public uint state;
        public uint remain_time;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            get_time = reader.Read_uint();
            state = reader.Read_uint();
            remain_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(get_time);
            writer.write_int(state);
            writer.write_int(remain_time);
        }
    }
}
