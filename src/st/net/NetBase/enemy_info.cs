/*
 * One enemy: id, name, level, camp, profession, online state (1 = online) and the scene they are in.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Bytes: an 8-byte uid, the name as a 2-byte count plus UTF-8 bytes, then five 4-byte values;
    /// a 5-byte name gives 8 + 2 + 5 + 20 = 35 bytes.
    /// </summary>
    public class enemy_info
    {
        public ulong uid;
        public string name;
        public uint lev;
        public uint camp;
        public uint prof;
        public uint state;
        public uint scene_id;

        /// <summary>
        /// The name's length prefix decides where lev starts, so the reads must keep toBinary's
        /// order for every later field to line up.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            name = reader.Read_str();
            lev = reader.Read_uint();
            camp = reader.Read_uint();
            prof = reader.Read_uint();
            state = reader.Read_uint();
            scene_id = reader.Read_uint();
        }

        /// <summary>
        /// A null name is written as an empty string.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(camp);
            writer.write_int(prof);
            writer.write_int(state);
            writer.write_int(scene_id);
        }
    }
}
