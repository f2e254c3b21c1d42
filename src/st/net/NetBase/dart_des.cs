/*
 * One escort activity of the player: its DartConfig id, its kind (DartInfo.Type), its state (1 protect, else rob) and the times done.
 */
namespace st.net.NetBase
{
    public class dart_des
    {
        public uint id;
        public uint type;
        public uint state;
        public uint times;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            type = reader.Read_uint();
            state = reader.Read_uint();
            times = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(type);
            writer.write_int(state);
            writer.write_int(times);
        }
    }
}
