/*
 * One player the server recommends as a friend: id, name, level, camp and profession.
 */
namespace st.net.NetBase
{
    public class relation_info
    {
        public ulong uid;
        public string name;
        public uint lev;
        public uint camp;
        public uint prof;

        /// <summary>
        /// This reads uid as a 64-bit number, then the name string, then level, camp and profession
        /// as unsigned numbers. toBinary writes the same five values in this order, which both
        /// methods must keep.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            uid = reader.Read_ulong();
            name = reader.Read_str();
            lev = reader.Read_uint();
            camp = reader.Read_uint();
            prof = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(uid);
            writer.write_str(name);
            writer.write_int(lev);
            writer.write_int(camp);
            writer.write_int(prof);
        }
    }
}
