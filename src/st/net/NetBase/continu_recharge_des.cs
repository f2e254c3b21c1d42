/*
 * One step of the continuous-recharge event, by its diamond amount.
 */
namespace st.net.NetBase
{
    public class continu_recharge_des
    {
        public uint diamond;

        public void fromBinary(ByteReader reader)
        {
            diamond = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(diamond);
        }
    }
}
