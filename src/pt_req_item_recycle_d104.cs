/*
 * Asks to salvage these items.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Asks to salvage the items given as recycle_list entries. The body is a 16-bit count, then each
/// entry's own fields in list order. toBinary writes that layout and fromBinary reads it back into
/// a new list, so two entries encode as 2, entry 0, entry 1.
/// </summary>
public class pt_req_item_recycle_d104 : Pt
{
    public List<recycle_list> recycle_list = new List<recycle_list>();

    public pt_req_item_recycle_d104()
    {
        Id = 53508;
    }

    public override Pt createNew()
    {
        return new pt_req_item_recycle_d104();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            recycle_list = new List<recycle_list>();
            for (int index = 0; index < num; index++)
            {
                recycle_list item = new recycle_list();
                item.fromBinary(reader);
                recycle_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)recycle_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                recycle_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
