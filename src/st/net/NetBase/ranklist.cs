/*
 * One row of a ranking list: the place, the player (id, name, camp, guild) and the values the
 * list ranks by (level, fighting power, a further property such as the peak level).
 */
namespace st.net.NetBase
{
    public class ranklist
    {
        public uint rank;
        public ulong uid;
        public string name = string.Empty;
        public uint camp;
        public string guild_name = string.Empty;
        public uint lev;
        public uint fighting;
        public uint prop;

        public void fromBinary(ByteReader reader)
        {
            rank = reader.Read_uint();
            uid = reader.Read_ulong();
            name = reader.Read_str();
            camp = reader.Read_uint();
            guild_name = reader.Read_str();
            lev = reader.Read_uint();
            fighting = reader.Read_uint();
            prop = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(rank);
            writer.write_long(uid);
            writer.write_str(name);
            writer.write_int(camp);
            writer.write_str(guild_name);
            writer.write_int(lev);
            writer.write_int(fighting);
            writer.write_int(prop);
        }
    }
}
