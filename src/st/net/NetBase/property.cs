/*
 * One value of an actor: sort 1 a property (ActorPropertyTag), sort 2 a base value (ActorBaseTag), its type and new data.
 */
namespace st.net.NetBase
{
    public class property
    {
        public uint sort;
        public uint type;
        public int data;

        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_uint();
            type = reader.Read_uint();
            data = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(type);
            writer.write_int(data);
        }
    }
}
