/*
 * One skill slot of a pet: the slot (1 up) and the skill book learnt in it (skillBook id, 0 = empty).
 */
namespace st.net.NetBase
{
    public class pet_skill_list
    {
        public uint id;
        public uint book;

        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            book = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(book);
        }
    }
}
