/*
 * One opened skill inscription: its config id and level.
 */
namespace st.net.NetBase
{
    public class inscription_list
    {
        public uint inscription_id;
        public uint inscription_lev;

        /// <summary>
        /// This reads the inscription id, then its level. toBinary writes them in the same order,
        /// so a written entry reads back into the same fields.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            inscription_id = reader.Read_uint();
            inscription_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(inscription_id);
            writer.write_int(inscription_lev);
        }
    }
}
