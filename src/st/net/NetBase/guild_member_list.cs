/*
 * One guild member: id, level, name, post, contribution, last online time (seconds since 1970),
 * friend and online state (1 = yes).
 */
namespace st.net.NetBase
{
    /// <summary>
    /// member_id is the only 64-bit value, read with Read_ulong and written with write_long. Every
    /// other number goes through the unsigned int calls.
    /// </summary>
    public class guild_member_list
    {
        public ulong member_id;
        public uint memberlevel;
        public string member_name;
        public uint member_post;
        public uint contribution;
        public uint recentOnlineTime;
        public uint friends_state;
        public uint online_state;

        /// <summary>
        /// The order is id, level, name, post, contribution, last online time, friend state, online
        /// state, with the name third between two numbers. toBinary repeats this exact order, so a
        /// written entry reads back into the same fields.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            member_id = reader.Read_ulong();
            memberlevel = reader.Read_uint();
            member_name = reader.Read_str();
            member_post = reader.Read_uint();
            contribution = reader.Read_uint();
            recentOnlineTime = reader.Read_uint();
            friends_state = reader.Read_uint();
            online_state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(member_id);
            writer.write_int(memberlevel);
            writer.write_str(member_name);
            writer.write_int(member_post);
            writer.write_int(contribution);
            writer.write_int(recentOnlineTime);
            writer.write_int(friends_state);
            writer.write_int(online_state);
        }
    }
}
