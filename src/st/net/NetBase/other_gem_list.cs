/*
 * One gem in another player's equipment: its id and level.
 */
namespace st.net.NetBase
{
    public class other_gem_list
    {
        public uint gem_id;
        public uint gem_lev;

        public void fromBinary(ByteReader reader)
        {
            gem_id = reader.Read_uint();
            gem_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(gem_id);
            writer.write_int(gem_lev);
        }
    }
}
