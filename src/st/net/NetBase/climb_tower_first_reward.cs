/*
 * A climbing tower floor's first-pass reward and its state (1: to claim, 0: claimed).
 */
namespace st.net.NetBase
{
    public class climb_tower_first_reward
    {
        public uint tower_id;
        public uint stat;

        public void fromBinary(ByteReader reader)
        {
            tower_id = reader.Read_uint();
            stat = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(tower_id);
            writer.write_int(stat);
        }
    }
}
