/*
 * One guild of the guild list: id, name, level, member count and chairman.
 */
namespace st.net.NetBase
{
    public class guild_info_list
    {
        public uint guild_id;
        public string guild_name;
        public uint guild_lev;
        public uint member_num;
        public string chairman_name;

        /// <summary>
        /// Two strings alternate with numbers: id, name, level, member count, chairman. The reader
        /// takes each in that order, so inserting a field anywhere shifts every value after it, and
        /// toBinary must change in step.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            guild_id = reader.Read_uint();
            guild_name = reader.Read_str();
            guild_lev = reader.Read_uint();
            member_num = reader.Read_uint();
            chairman_name = reader.Read_str();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(guild_id);
            writer.write_str(guild_name);
            writer.write_int(guild_lev);
            writer.write_int(member_num);
            writer.write_str(chairman_name);
        }
    }
}
