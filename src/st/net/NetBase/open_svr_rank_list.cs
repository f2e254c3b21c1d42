/*
 * One rank row of an open-server event: the player, the hero name (hero rank) and the value.
 */
namespace st.net.NetBase
{
    public class open_svr_rank_list
    {
        public string name;
        public string ent_name;
        public uint data;

        public void fromBinary(ByteReader reader)
        {
            name = reader.Read_str();
            ent_name = reader.Read_str();
            data = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(name);
            writer.write_str(ent_name);
            writer.write_int(data);
        }
    }
}
