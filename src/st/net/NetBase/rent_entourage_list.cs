/*
 * A hero offered for expeditions: its kind (Entourage id), level, its owner, fighting power and stars.
 */
namespace st.net.NetBase
{
    public class rent_entourage_list
    {
        public uint entype;
        public uint lev;
        public ulong owner_uid;
        public uint fighting;
        public uint star;

        public void fromBinary(ByteReader reader)
        {
            entype = reader.Read_uint();
            lev = reader.Read_uint();
            owner_uid = reader.Read_ulong();
            fighting = reader.Read_uint();
            star = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(entype);
            writer.write_int(lev);
            writer.write_long(owner_uid);
            writer.write_int(fighting);
            writer.write_int(star);
        }
    }
}
