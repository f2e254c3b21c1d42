/*
 * A title the player has: the title's id in the titles table.
 */
namespace st.net.NetBase
{
    public class title_obj
    {
        public int title;

        public void fromBinary(ByteReader reader)
        {
            title = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(title);
        }
    }
}
