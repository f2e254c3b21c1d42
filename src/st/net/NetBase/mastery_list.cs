/*
 * A mastery of the player: its id and level.
 */
namespace st.net.NetBase
{
    public class mastery_list
    {
        public uint mastery_id;
        public uint mastery_lev;

        /// <summary>
        /// This reads the mastery id before its level. toBinary writes them in that same order,
        /// which keeps a written entry readable by this method.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            mastery_id = reader.Read_uint();
            mastery_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(mastery_id);
            writer.write_int(mastery_lev);
        }
    }
}
