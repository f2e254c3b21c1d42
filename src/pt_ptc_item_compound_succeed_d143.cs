/*
 * The items a synthesis made.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries the items a synthesis produced as a list of get_success_list entries, read and written
/// in one layout: a 16-bit count, then each entry's own fields in list order. fromBinary and
/// toBinary are inverses, so a list written by one reads back whole through the other.
/// </summary>
public class pt_ptc_item_compound_succeed_d143 : Pt
{
    public List<get_success_list> get_success_list = new List<get_success_list>();

    public pt_ptc_item_compound_succeed_d143()
    {
        Id = 53571;
    }

    public override Pt createNew()
    {
        return new pt_ptc_item_compound_succeed_d143();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list is made before filling, so a reused instance keeps no earlier entries,
            // and a count of 0 leaves an empty list rather than null.
            get_success_list = new List<get_success_list>();
            for (int index = 0; index < num; index++)
            {
                get_success_list item = new get_success_list();
                item.fromBinary(reader);
                get_success_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)get_success_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                get_success_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
