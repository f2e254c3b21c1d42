/*
 * An item the player holds: instance id, item type, count, place, bind state, strengthen level, star, the four random props, break state and the time it was got.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// Thirteen unsigned numbers and no string or list, so values are matched to fields only by
    /// their position.
    /// </summary>
    public class item_des
    {
        public uint id;
        public uint type;
        public uint num;
        public uint pos;
        public uint bind;
        public uint lev;
        public uint star;
        public uint equOne;
        public uint equTwo;
        public uint equThree;
        public uint equFour;
        public uint breakState;
        public uint get_time;

        /// <summary>
        /// The read order is id, type, num, pos, bind, lev, star, the four random props equOne to
        /// equFour, breakState, get_time. A field added or moved here must be added or moved at the
        /// same place in toBinary, or every value after it lands in the wrong field.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_uint();
            type = reader.Read_uint();
            num = reader.Read_uint();
            pos = reader.Read_uint();
            bind = reader.Read_uint();
            lev = reader.Read_uint();
            star = reader.Read_uint();
            equOne = reader.Read_uint();
            equTwo = reader.Read_uint();
            equThree = reader.Read_uint();
            equFour = reader.Read_uint();
            breakState = reader.Read_uint();
            get_time = reader.Read_uint();
        }

        /// <summary>
        /// This writes the thirteen values in the exact order fromBinary reads them.
        /// </summary>
        public void toBinary(ByteWriter writer)
        {
            writer.write_int(id);
            writer.write_int(type);
            writer.write_int(num);
            writer.write_int(pos);
            writer.write_int(bind);
            writer.write_int(lev);
            writer.write_int(star);
            writer.write_int(equOne);
            writer.write_int(equTwo);
            writer.write_int(equThree);
            writer.write_int(equFour);
            writer.write_int(breakState);
            writer.write_int(get_time);
        }
    }
}
