/*
 * A mercenary in the hero challenge and its HP.
 */
namespace st.net.NetBase
{
    public class hero_challenge_entourage
    {
        public uint id;
        public uint hp;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            hp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(hp);
        }
    }
}
