/*
 * One player asking to join the guild: id, level, name and profession.
 */
namespace st.net.NetBase
{
    public class guild_members_entry_list
    {
        public ulong uid;
        public uint lev;
        public string name;
        public uint prof;

        /// <summary>
        /// This reads the 64-bit uid first, then level, name and profession. toBinary writes them
        /// with write_long, write_int and write_str in the same order, which both sides must keep.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            lev = reader.Read_uint();
            name = reader.Read_str();
            prof = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(lev);
            writer.write_str(name);
            writer.write_int(prof);
        }
    }
}
