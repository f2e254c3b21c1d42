/*
 * One member of a team: id, name, level, profession and hit points (now and full).
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Six values in the order uid, name, lev, prof, hp, limit_hp, the same in both methods; name
    /// is the only string among them.
    /// </summary>
    public class team_member_list
    {
        public uint uid;
        /// <summary>
        /// Unlike scene_ply's strings, name has no default: it stays null until fromBinary fills
        /// it.
        /// </summary>
        public string name;
        public uint lev;
        public uint prof;
        public uint hp;
        public uint limit_hp;

        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_uint();
            name = reader.Read_str();
            lev = reader.Read_uint();
            prof = reader.Read_uint();
            hp = reader.Read_uint();
            limit_hp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(uid);
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(prof);
            writer.write_int(hp);
            writer.write_int(limit_hp);
        }
    }
}
