/*
 * A field boss: its boss table id, its state (1 alive) and how many times the player fought it.
 */
namespace st.net.NetBase
{
    public class boss_ex_info
    {
        public uint boss_id;
        public uint stat;
        public uint boss_time;

        public void fromBinary(ByteReader reader)
        {
            boss_id = reader.Read_uint();
            stat = reader.Read_uint();
            boss_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(boss_id);
            writer.write_int(stat);
            writer.write_int(boss_time);
        }
    }
}
