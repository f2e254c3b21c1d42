/*
 * A hero sent on an expedition: its type and the uid of its owner.
 */
namespace st.net.NetBase
{
    public class exped_entourage_list
    {
        public uint entype;
        public ulong owner_uid;

        public void fromBinary(ByteReader reader)
        {
            entype = reader.Read_uint();
            owner_uid = reader.Read_ulong();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(entype);
            writer.write_long(owner_uid);
        }
    }
}
