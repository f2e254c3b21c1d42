/*
 * One recharge-rank reward row, by the first rank it covers.
 */
namespace st.net.NetBase
{
    public class recharge_rank_list
    {
        public uint start_rank;

        public void fromBinary(ByteReader reader)
        {
            start_rank = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(start_rank);
        }
    }
}
