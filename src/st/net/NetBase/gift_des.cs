/*
 * One gift step of a recharge event: the amount it needs (starNum), whether it was picked, the
 * event type, and its products, a ushort-counted list of item_list.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    public class gift_des
    {
        public uint starNum;
        public uint picked;
        public uint type;
        public List<item_list> products = new List<item_list>();

        public void fromBinary(ByteReader reader)
        {
            starNum = reader.Read_uint();
            picked = reader.Read_uint();
            type = reader.Read_uint();
            ushort num = reader.Read_ushort();
            products = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                products.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(starNum);
            writer.write_int(picked);
            writer.write_int(type);
            writer.write_short((ushort)products.Count);
            for (int index = 0; index < products.Count; index++)
            {
                products[index].toBinary(writer);
            }
        }
    }
}
