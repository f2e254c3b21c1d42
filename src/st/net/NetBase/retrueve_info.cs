/*
 * One missed activity whose rewards can be bought back: its id, the times missed, and the gold and
 * diamond price of one time.
 */
namespace st.net.NetBase
{
    public class retrueve_info
    {
        public uint id;
        public uint times;
        public uint coin;
        public uint diamond;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            times = reader.Read_uint();
            coin = reader.Read_uint();
            diamond = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(times);
            writer.write_int(coin);
            writer.write_int(diamond);
        }
    }
}
