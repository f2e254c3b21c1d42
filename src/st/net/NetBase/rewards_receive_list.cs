/*
 * A reward already received, by id.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// The whole record is one value on the wire, so one read in fromBinary and one write in
    /// toBinary make it up.
    /// </summary>
    public class rewards_receive_list
    {
        public uint rewards_id;

        public void fromBinary(ByteReader reader)
        {
            rewards_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(rewards_id);
        }
    }
}
