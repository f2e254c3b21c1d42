/*
 * The draw counters of one chest type: pity progress, free-draw stamp and draws used.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Always 20 bytes: five 4-byte unsigned values with no prefix, and the field order in both
    /// methods is the order on the wire.
    /// </summary>
    public class draw_times
    {
        public uint draw_type;
        public uint draw_time;
        public uint last_time;
        public uint draw_one_time;
        public uint draw_the_time;

        /// <summary>
        /// Reads go by position only: swapping draw_time and last_time here but not in toBinary
        /// would silently exchange the two values.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            draw_type = reader.Read_uint();
            draw_time = reader.Read_uint();
            last_time = reader.Read_uint();
            draw_one_time = reader.Read_uint();
            draw_the_time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(draw_type);
            writer.write_int(draw_time);
            writer.write_int(last_time);
            writer.write_int(draw_one_time);
            writer.write_int(draw_the_time);
        }
    }
}
