/*
 * The items of a claimed target.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Items of a claimed target as a ushort count followed by each item's bytes.
/// </summary>
public class pt_seven_day_target_succeed_d185 : Pt
{
    public List<item_list> item_list = new List<item_list>();

    public pt_seven_day_target_succeed_d185()
    {
        // 53637 is hexadecimal D185, the class name's suffix.
        Id = 53637;
    }

    public override Pt createNew()
    {
        return new pt_seven_day_target_succeed_d185();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list is made on each decode, so items from an earlier claim are not mixed
            // in.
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
            // An empty claim still writes a count of 0.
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
