/*
 * One guild donation: who gave, when (seconds), and how much.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Bytes: the subscriber as a 2-byte count plus UTF-8 bytes, then time and amount at 4 bytes
    /// each; an empty name gives 10 bytes.
    /// </summary>
    public class donation_record_list
    {
        public string donation_subscriber;
        public uint donation_time;
        public uint building_num;

        public void fromBinary(ByteReader reader)
        {
            donation_subscriber = reader.Read_str();
            donation_time = reader.Read_uint();
            building_num = reader.Read_uint();
        }

        /// <summary>
        /// A null subscriber is sent as an empty string and reads back as empty, not null.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_str(donation_subscriber);
            writer.write_int(donation_time);
            writer.write_int(building_num);
        }
    }
}
