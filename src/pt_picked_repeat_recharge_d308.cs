/*
 * The items of a claimed repeat-recharge step.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// A ushort count and that many item_list entries are the whole body. Each entry serializes itself
/// on this packet's reader or writer, so both methods handle them in the same order.
/// </summary>
public class pt_picked_repeat_recharge_d308 : Pt
{
    public List<item_list> items = new List<item_list>();

    public pt_picked_repeat_recharge_d308()
    {
        // 54024 is 0xD308.
        Id = 54024;
    }

    public override Pt createNew()
    {
        return new pt_picked_repeat_recharge_d308();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list replaces the old one, so earlier items are dropped. A count of 0 leaves
            // it empty.
            items = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                items.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The ushort count holds at most 65535 items. The loop writes exactly num of them.
            ushort num = (ushort)items.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                items[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
