/*
 * One seven-day target of the player: its id, the progress and whether its reward was taken.
 */
namespace st.net.NetBase
{
    public class seven_day_target_rewards_list
    {
        public uint rewards_id;
        public uint target_num;
        public uint state;

        public void fromBinary(ByteReader reader)
        {
            rewards_id = reader.Read_uint();
            target_num = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(rewards_id);
            writer.write_int(target_num);
            writer.write_int(state);
        }
    }
}
