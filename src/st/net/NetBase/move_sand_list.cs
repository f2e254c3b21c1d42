/*
 * One sand-carrying task: its id, the times carried and the buff of the last carry.
 */
namespace st.net.NetBase
{
    public class move_sand_list
    {
        public uint move_sand_id;
        public uint move_sand_time;
        public uint sand_buff_id;

        public void fromBinary(ByteReader reader)
        {
            move_sand_id = reader.Read_uint();
            move_sand_time = reader.Read_uint();
            sand_buff_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(move_sand_id);
            writer.write_int(move_sand_time);
            writer.write_int(sand_buff_id);
        }
    }
}
