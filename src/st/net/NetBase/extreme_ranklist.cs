/*
 * One rank of the luxury-gift event.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Always 4 bytes: the rank as one little-endian uint with no prefix, so a list of these is
    /// read by count alone.
    /// </summary>
    public class extreme_ranklist
    {
        public uint rank;

        public void fromBinary(ByteReader reader)
        {
            rank = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(rank);
        }
    }
}
