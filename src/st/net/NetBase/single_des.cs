/*
 * One step of the single-recharge event: its type and how often it was earned, picked and may be
 * picked.
 */
namespace st.net.NetBase
{
    public class single_des
    {
        public uint type;
        public uint get_times;
        public uint pick_times;
        public uint max_times;

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            get_times = reader.Read_uint();
            pick_times = reader.Read_uint();
            max_times = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(get_times);
            writer.write_int(pick_times);
            writer.write_int(max_times);
        }
    }
}
