/*
 * One guild building: id, level and experience.
 */
namespace st.net.NetBase
{
    public class guild_building_list
    {
        public uint building_id;
        public uint building_lev;
        public uint building_exp;

        /// <summary>
        /// This reads the three numbers in the order they are declared. toBinary below writes them
        /// in that same order, so an entry it writes reads back here unchanged.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            building_id = reader.Read_uint();
            building_lev = reader.Read_uint();
            building_exp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(building_id);
            writer.write_int(building_lev);
            writer.write_int(building_exp);
        }
    }
}
