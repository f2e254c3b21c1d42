/*
 * A hero awakening reward: its id and its state (1 can be taken).
 */
namespace st.net.NetBase
{
    public class entourage_star_rewards
    {
        public uint id;
        public uint state;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(state);
        }
    }
}
