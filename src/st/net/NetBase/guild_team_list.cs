/*
 * One player of the guild team dungeon roster; crud_state is an UpdateGuildState.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Eight values per player. uid is the only 64-bit number and name the only string, coming
    /// third after uid and profession.
    /// </summary>
    public class guild_team_list
    {
        public ulong uid;
        public uint prof;
        public string name;
        public uint gs;
        public uint lev;
        public uint state;
        public uint post;
        public uint crud_state;

        /// <summary>
        /// fromBinary and toBinary must keep the order uid, prof, name, gs, lev, state, post,
        /// crud_state. Changing one without the other shifts every later value of the message.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            prof = reader.Read_uint();
            name = reader.Read_str();
            gs = reader.Read_uint();
            lev = reader.Read_uint();
            state = reader.Read_uint();
            post = reader.Read_uint();
            crud_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_int(prof);
            writer.write_str(name);
            writer.write_int(gs);
            writer.write_int(lev);
            writer.write_int(state);
            writer.write_int(post);
            writer.write_int(crud_state);
        }
    }
}
