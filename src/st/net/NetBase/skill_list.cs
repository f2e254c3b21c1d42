/*
 * A skill a hero has: its id and level.
 */
namespace st.net.NetBase
{
    public class skill_list
    {
        public uint skillId;
        public uint skillLev;

        public void fromBinary(ByteReader reader)
        {
            skillId = reader.Read_uint();
            skillLev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(skillId);
            writer.write_int(skillLev);
        }
    }
}
