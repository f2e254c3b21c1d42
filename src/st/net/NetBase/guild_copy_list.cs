/*
 * One guild dungeon: scene, open state, progress, challenges made and time left.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Five unsigned numbers and no string or list. The values go in the order scene, open state,
    /// progress, challenge count, time left.
    /// </summary>
    public class guild_copy_list
    {
        public uint scene_id;
        public uint copy_open_state;
        public uint progress;
        public uint challenge_time;
        public uint remaining_time;

        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();
            copy_open_state = reader.Read_uint();
            progress = reader.Read_uint();
            challenge_time = reader.Read_uint();
            remaining_time = reader.Read_uint();
        }

        /// <summary>
        /// This must write the five values in exactly the order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(scene_id);
            writer.write_int(copy_open_state);
            writer.write_int(progress);
            writer.write_int(challenge_time);
            writer.write_int(remaining_time);
        }
    }
}
