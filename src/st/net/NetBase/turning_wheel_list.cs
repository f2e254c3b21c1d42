/*
 * One slot of the turning wheel: its config id, item, wheel and count.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Four values in a fixed order: config_id, item, wheelType, num; toBinary writes them in the
    /// order fromBinary reads them.
    /// </summary>
    public class turning_wheel_list
    {
        public uint config_id;
        /// <summary>
        /// item is the only signed field and is read with Read_int, so it may be negative while the
        /// other three are unsigned.
        /// </summary>
        public int item;
        public uint wheelType;
        public uint num;

        public void fromBinary(ByteReader reader)
        {
            config_id = reader.Read_uint();
            item = reader.Read_int();
            wheelType = reader.Read_uint();
            num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(config_id);
            writer.write_int(item);
            writer.write_int(wheelType);
            writer.write_int(num);
        }
    }
}
