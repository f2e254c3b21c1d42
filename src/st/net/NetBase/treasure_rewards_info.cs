/*
 * One item of a treasure chest: its type and count.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Two unsigned values, the type first and then the count; fromBinary and toBinary keep that
    /// order, so the two methods must be edited together.
    /// </summary>
    public class treasure_rewards_info
    {
        public uint treasure_rewards_type;
        public uint treasure_rewards_num;

        public void fromBinary(ByteReader reader)
        {
            treasure_rewards_type = reader.Read_uint();
            treasure_rewards_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(treasure_rewards_type);
            writer.write_int(treasure_rewards_num);
        }
    }
}
