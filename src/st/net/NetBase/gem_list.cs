/*
 * One of the player's gems: its id, level and experience.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Each field is read and written as an unsigned number in the order id, level, experience.
    /// Both methods must keep that order, or later values land in the wrong field.
    /// </summary>
    public class gem_list
    {
        public uint gem_id;
        public uint gem_lev;
        public uint gem_exp;

        public void fromBinary(ByteReader reader)
        {
            gem_id = reader.Read_uint();
            gem_lev = reader.Read_uint();
            gem_exp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(gem_id);
            writer.write_int(gem_lev);
            writer.write_int(gem_exp);
        }
    }
}
