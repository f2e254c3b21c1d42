/*
 * One buff on a player: the buff's config id, its level (stacks) and the seconds it has left (0: no time limit).
 */
namespace st.net.NetBase
{
    public class buff_list
    {
        public uint buff_id;
        public uint lev;
        public uint time;

        public void fromBinary(ByteReader reader)
        {
            buff_id = reader.Read_uint();
            lev = reader.Read_uint();
            time = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(buff_id);
            writer.write_int(lev);
            writer.write_int(time);
        }
    }
}
