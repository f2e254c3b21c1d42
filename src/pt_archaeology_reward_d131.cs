/*
 * The items of a treasure chest dug up at a treasure-hunt point.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the chest's items as one list, sent as a ushort count followed by each item, which reads
/// or writes its own fields through the shared reader or writer.
/// </summary>
public class pt_archaeology_reward_d131 : Pt
{
    public List<draw_item_list> draw_item_list = new List<draw_item_list>();

    public pt_archaeology_reward_d131()
    {
        Id = 53553;
    }

    public override Pt createNew()
    {
        return new pt_archaeology_reward_d131();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Each decode builds a new list, dropping any items from an earlier message.
            draw_item_list = new List<draw_item_list>();
            for (int index = 0; index < num; index++)
            {
                draw_item_list item = new draw_item_list();
                item.fromBinary(reader);
                draw_item_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The loop is bounded by the cast count, not by Count, so the count written and the
            // items written always agree.
            ushort num = (ushort)draw_item_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                draw_item_list item = draw_item_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
