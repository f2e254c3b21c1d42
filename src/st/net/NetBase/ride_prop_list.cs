/*
 * One value of the mount: what it is (MountPropChangeType) and its number.
 */
namespace st.net.NetBase
{
    public class ride_prop_list
    {
        public int prop_name;
        public uint num;

        public void fromBinary(ByteReader reader)
        {
            prop_name = reader.Read_int();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(prop_name);
            writer.write_int(num);
        }
    }
}
