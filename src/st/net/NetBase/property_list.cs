/*
 * A property value of a hero: the property (ActorPropertyTag) and its value.
 */
namespace st.net.NetBase
{
    public class property_list
    {
        public uint propertyId;
        public uint propertyVal;

        public void fromBinary(ByteReader reader)
        {
            propertyId = reader.Read_uint();
            propertyVal = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(propertyId);
            writer.write_int(propertyVal);
        }
    }
}
