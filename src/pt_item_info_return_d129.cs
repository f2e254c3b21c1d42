/*
 * The details of items asked for.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message holding a counted list of item_des records, laid out like pt_item_chg_d008 but with its
/// own Id.
/// </summary>
public class pt_item_info_return_d129 : Pt
{
    public List<item_des> item_list = new List<item_des>();

    public pt_item_info_return_d129()
    {
        // 53545 is 0xD129, the class name's suffix.
        Id = 53545;
    }

    public override Pt createNew()
    {
        return new pt_item_info_return_d129();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list replaces the old one before the records are decoded.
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
        {
            // The cast count bounds the loop, so the header and the records written agree.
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
