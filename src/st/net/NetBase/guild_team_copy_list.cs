/*
 * Progress of one guild team dungeon: the waves killed.
 */
namespace st.net.NetBase
{
    public class guild_team_copy_list
    {
        public uint scene_id;
        public uint wave_number;

        /// <summary>
        /// Two numbers, scene then waves killed. A written entry reads back unchanged only while
        /// both methods keep this order.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();
            wave_number = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(scene_id);
            writer.write_int(wave_number);
        }
    }
}
