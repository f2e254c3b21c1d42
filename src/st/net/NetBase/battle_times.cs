/*
 * A battlefield's entries used today and whether it is open (state 1).
 */
namespace st.net.NetBase
{
    public class battle_times
    {
        public uint id;
        public uint times;
        public uint state;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            times = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(times);
            writer.write_int(state);
        }
    }
}
