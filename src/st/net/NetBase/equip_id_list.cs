/*
 * One worn equipment id of a listed character.
 */
namespace st.net.NetBase
{
    public class equip_id_list
    {
        public uint equip_id;

        public void fromBinary(ByteReader reader)
        {
            equip_id = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(equip_id);
        }
    }
}
