/*
 * One rank skill of the main player: its skill id and level.
 */
namespace st.net.NetBase
{
    public class military_skill_info
    {
        public uint military_skill_id;
        public uint military_skill_lev;

        public void fromBinary(ByteReader reader)
        {
            military_skill_id = reader.Read_uint();
            military_skill_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(military_skill_id);
            writer.write_int(military_skill_lev);
        }
    }
}
