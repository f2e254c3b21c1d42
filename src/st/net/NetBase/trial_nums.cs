/*
 * A trial and its free runs left today.
 */
namespace st.net.NetBase
{
    public class trial_nums
    {
        public uint trialid;
        /// <summary>
        /// num is signed and read with Read_int, unlike the unsigned trialid, so it can hold a
        /// negative value.
        /// </summary>
        public int num;

        public void fromBinary(ByteReader reader)
        {
            trialid = reader.Read_uint();
            num = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(trialid);
            writer.write_int(num);
        }
    }
}
