/*
 * A weekly bounty reward already taken.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// One unsigned value makes up the whole record; fromBinary reads it and toBinary writes it
    /// back in the same place.
    /// </summary>
    public class week_rewards_list
    {
        public uint week_rewards_id;

        public void fromBinary(ByteReader reader)
        {
            week_rewards_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(week_rewards_id);
        }
    }
}
