/*
 * A list entry of four numbers, read by position (d1 to d4).
 */
namespace st.net.NetBase
{
    public class int32x4
    {
        public uint d1;
        public uint d2;
        public uint d3;
        public uint d4;

        public void fromBinary(ByteReader reader)
        {
            d1 = reader.Read_uint();
            d2 = reader.Read_uint();
            d3 = reader.Read_uint();
            d4 = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(d1);
            writer.write_int(d2);
            writer.write_int(d3);
            writer.write_int(d4);
        }
    }
}
