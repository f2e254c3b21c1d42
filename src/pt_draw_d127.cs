/*
 * Carries the draw_item_list records of one message, turning a ushort-counted byte sequence into a
 * list and back.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_draw_d127 : Pt
{
    public List<draw_item_list> draw_item_list = new List<draw_item_list>();

    public pt_draw_d127()
    {
        Id = 53543;
    }

    public override Pt createNew()
    {
        return new pt_draw_d127();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The count comes first and bounds the loop; each record advances the same reader, so
            // a record that reads too few or too many bytes shifts every later one.
            ushort num = reader.Read_ushort();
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
            // The cast keeps only the low 16 bits, so lists must stay at 65535 entries or fewer.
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
