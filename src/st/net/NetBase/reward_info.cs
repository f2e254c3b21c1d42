/*
 * A reward and its state.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Two values, id then stat, are read and written in the same order; fromBinary and toBinary
    /// must change together or every later value in the stream shifts.
    /// </summary>
    public class reward_info
    {
        public uint id;
        public uint stat;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(stat);
        }
    }
}
