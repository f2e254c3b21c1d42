/*
 * The bag level and every item the player holds.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with a uint bag_lev ahead of a counted list of item_des records; bag_lev comes first in
/// both methods.
/// </summary>
public class pt_item_info_d007 : Pt
{
    public uint bag_lev;
    public List<item_des> item_list = new List<item_des>();

    public pt_item_info_d007()
    {
        // 53255 is 0xD007, as in the class name.
        Id = 53255;
    }

    public override Pt createNew()
    {
        return new pt_item_info_d007();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        bag_lev = reader.Read_uint();
        {
            // After bag_lev, the 16-bit count tells how many item_des records follow; a count of 0
            // leaves the list empty.
            ushort num = reader.Read_ushort();
            item_list = new List<item_des>();
            for (int index = 0; index < num; index++)
            {
                item_des item = new item_des();
                item.fromBinary(reader);
                item_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Same order as fromBinary: bag_lev, then the count, then the records.
        writer.write_int(bag_lev);
        {
            ushort num = (ushort)item_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                item_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
