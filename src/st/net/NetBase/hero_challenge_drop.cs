/*
 * A drop of the hero challenge: item type and count.
 */
namespace st.net.NetBase
{
    public class hero_challenge_drop
    {
        public uint type;
        public uint num;

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(num);
        }
    }
}
