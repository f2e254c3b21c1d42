/*
 * A pavilion box was opened and gave these items.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The opened box's id, then a ushort count and the items it gave.
/// </summary>
public class pt_royal_box_succeed_d169 : Pt
{
    public uint royal_box_id;
    public List<item_list> item_list = new List<item_list>();

    public pt_royal_box_succeed_d169()
    {
        // 53609 is hexadecimal D169, one above the pavilion info message's id.
        Id = 53609;
    }

    public override Pt createNew()
    {
        return new pt_royal_box_succeed_d169();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The box id comes before the item count, so it must be read first.
        royal_box_id = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // A new list on each decode keeps items from an earlier opening out.
            item_list = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                item_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // The uint is written with write_int to pair with Read_uint above.
        writer.write_int(royal_box_id);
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
