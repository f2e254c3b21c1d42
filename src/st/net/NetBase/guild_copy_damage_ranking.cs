/*
 * One row of a guild dungeon damage ranking.
 */
namespace st.net.NetBase
{
    public class guild_copy_damage_ranking
    {
        public uint ranking;
        public string usr_name;
        public uint damage_num;

        /// <summary>
        /// The name string sits between the two numbers, so the reader must take rank, then name,
        /// then damage. Swapping any two would shift every later read of the message.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            ranking = reader.Read_uint();
            usr_name = reader.Read_str();
            damage_num = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(ranking);
            writer.write_str(usr_name);
            writer.write_int(damage_num);
        }
    }
}
