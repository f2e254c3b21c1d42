/*
 * Whether a member may enter a guild dungeon scene (enter_state 1 = yes).
 */
namespace st.net.NetBase
{
    public class guild_copy_enter_list
    {
        public uint scene_id;
        public uint enter_state;
        public string usr_name;
        public uint prof;

        /// <summary>
        /// This reads scene, entry state, name and profession in that order, and the name is the
        /// only string. toBinary writes the same four values in the same order, so the two stay
        /// compatible.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();
            enter_state = reader.Read_uint();
            usr_name = reader.Read_str();
            prof = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(scene_id);
            writer.write_int(enter_state);
            writer.write_str(usr_name);
            writer.write_int(prof);
        }
    }
}
