/*
 * One hero fetter: its config id and level.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Always 8 bytes: the id and then the level, each a little-endian uint, read by fromBinary in
    /// the order toBinary writes them.
    /// </summary>
    public class entourage_fetter_info
    {
        public uint entourage_id;
        public uint fetter_lev;

        public void fromBinary(ByteReader reader)
        {
            entourage_id = reader.Read_uint();
            fetter_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(entourage_id);
            writer.write_int(fetter_lev);
        }
    }
}
