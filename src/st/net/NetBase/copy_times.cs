/*
 * A dungeon group and the times it was entered today.
 */
namespace st.net.NetBase
{
    public class copy_times
    {
        public uint group_id;
        public uint times;

        public void fromBinary(ByteReader reader)
        {
            group_id = reader.Read_uint();
            times = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(group_id);
            writer.write_int(times);
        }
    }
}
