/*
 * One blocked player: id, name, level and profession.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Bytes: an 8-byte uid, then the name as a 2-byte count plus its UTF-8 bytes, then level and
    /// profession at 4 bytes each; an empty name makes the entry 18 bytes.
    /// </summary>
    public class blacklist_list
    {
        public ulong blacklist_uid;
        public string blacklist_name;
        public uint blacklist_lev;
        public uint blacklist_prof;

        public void fromBinary(ByteReader reader)
        {
            blacklist_uid = reader.Read_ulong();
            blacklist_name = reader.Read_str();
            blacklist_lev = reader.Read_uint();
            blacklist_prof = reader.Read_uint();
        }

        /// <summary>
        /// A null name is sent as an empty string and comes back as empty, not null.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(blacklist_uid);
            writer.write_str(blacklist_name);
            writer.write_int(blacklist_lev);
            writer.write_int(blacklist_prof);
        }
    }
}
