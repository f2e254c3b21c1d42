/*
 * A player matched into the same dungeon: name, level and profession.
 */
namespace st.net.NetBase
{
    public class match_succ_list
    {
        public string name;
        public uint lev;
        public uint prof;

        public void fromBinary(ByteReader reader)
        {
            name = reader.Read_str();
            lev = reader.Read_uint();
            prof = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(prof);
        }
    }
}
