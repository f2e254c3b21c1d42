/*
 * The items an opened box gave.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is a ushort count and that many item_list entries. Each entry is read and written by
/// itself on this packet's reader or writer.
/// </summary>
public class pt_open_box_get_item_d108 : Pt
{
    public List<item_list> item_list = new List<item_list>();

    public pt_open_box_get_item_d108()
    {
        // 53512 is 0xD108.
        Id = 53512;
    }

    public override Pt createNew()
    {
        return new pt_open_box_get_item_d108();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode. A count of 0 leaves it empty.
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
        {
            // The list must hold at most 65535 entries for the ushort count to be correct.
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
