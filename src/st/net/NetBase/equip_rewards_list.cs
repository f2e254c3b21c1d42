/*
 * A reward of the improvement welfare: its kind (1 equipment, 2 fight power), its id and its state
 * (1 can be taken).
 */
namespace st.net.NetBase
{
    public class equip_rewards_list
    {
        public uint sort;
        public uint id;
        public uint state;

        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_uint();
            id = reader.Read_uint();
            state = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(id);
            writer.write_int(state);
        }
    }
}
