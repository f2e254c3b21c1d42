/*
 * A dungeon sweep: the group, the times added and the items got.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Reports a dungeon sweep: the group id, the times added and the items got. The two unsigned
/// fields come first, then a 16-bit count and each item_list entry in order. toBinary writes
/// exactly that sequence, so the two methods stay inverse.
/// </summary>
public class pt_ret_fast_copy_e127 : Pt
{
    public uint id;
    public uint times;
    public List<item_list> items = new List<item_list>();

    public pt_ret_fast_copy_e127()
    {
        Id = 57639;
    }

    public override Pt createNew()
    {
        return new pt_ret_fast_copy_e127();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        id = reader.Read_uint();
        times = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Made anew on each decode; with id 5, times 2 and one item, the body reads 5, 2, 1,
            // then that item's fields.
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
        writer.write_int(id);
        writer.write_int(times);
        {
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
