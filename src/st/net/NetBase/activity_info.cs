/*
 * One daily activity: its id and the times it was done today.
 */
namespace st.net.NetBase
{
    public class activity_info
    {
        public uint activity_id;
        public uint activity_time;

        public void fromBinary(ByteReader reader)
        {
            activity_id = reader.Read_uint();
            activity_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(activity_id);
            writer.write_int(activity_time);
        }
    }
}
