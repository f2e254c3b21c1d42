/*
 * A relic of the player: its level (0 while not got), the debris held, and its restore step.
 */
namespace st.net.NetBase
{
    public class relic_info
    {
        public uint relic_id;
        public uint lev;
        public uint debris;
        public uint fix_lv;

        public void fromBinary(ByteReader reader)
        {
            relic_id = reader.Read_uint();
            lev = reader.Read_uint();
            debris = reader.Read_uint();
            fix_lv = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(relic_id);
            writer.write_int(lev);
            writer.write_int(debris);
            writer.write_int(fix_lv);
        }
    }
}
