/*
 * A power pot and its level.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Two unsigned values, id then lev, in the same order in fromBinary and toBinary; a new field
    /// must go into both.
    /// </summary>
    public class strength_oven_list
    {
        public uint id;
        public uint lev;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(lev);
        }
    }
}
