/*
 * One outfit of the player: its config id (type), state (0 not active, 1 active, 2 active and worn) and level.
 */
namespace st.net.NetBase
{
    public class item_model_clothes
    {
        public uint type;
        public uint state;
        public uint lev;

        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            state = reader.Read_uint();
            lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(state);
            writer.write_int(lev);
        }
    }
}
