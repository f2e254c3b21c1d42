/*
 * One player's damage in a fight: name and total damage.
 */
namespace st.net.NetBase
{
    public class battle_damage_list
    {
        public string name;
        public uint damage;

        public void fromBinary(ByteReader reader)
        {
            name = reader.Read_str();
            damage = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_str(name);
            writer.write_int(damage);
        }
    }
}
