/*
 * A hero in the list of the player's heroes: its kind (Entourage id), its soul item and souls held,
 * stars, fight state (FightType), level and exp.
 */
namespace st.net.NetBase
{
    public class entourage_list
    {
        public uint etype;
        public uint itemType;
        public uint itemVal;
        public uint estar;
        public uint fightType;
        public uint lev;
        public uint exp;

        public void fromBinary(ByteReader reader)
        {
            etype = reader.Read_uint();
            itemType = reader.Read_uint();
            itemVal = reader.Read_uint();
            estar = reader.Read_uint();
            fightType = reader.Read_uint();
            lev = reader.Read_uint();
            exp = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(etype);
            writer.write_int(itemType);
            writer.write_int(itemVal);
            writer.write_int(estar);
            writer.write_int(fightType);
            writer.write_int(lev);
            writer.write_int(exp);
        }
    }
}
