/*
 * One target of a day: its id, the progress and whether its reward was taken.
 */
namespace st.net.NetBase
{
    public class seven_day_target_info_list
    {
        public uint target_id;
        public uint target_num;
        public uint state;

        public void fromBinary(ByteReader reader)
        {
            target_id = reader.Read_uint();
            target_num = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(target_id);
            writer.write_int(target_num);
            writer.write_int(state);
        }
    }
}
