/*
 * The targets of one day.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// One list of a day's targets: a ushort count, then each target's bytes.
/// </summary>
public class pt_seven_day_target_info_d183 : Pt
{
    public List<seven_day_target_info_list> seven_day_target_info_list = new List<seven_day_target_info_list>();

    public pt_seven_day_target_info_d183()
    {
        // 53635 is hexadecimal D183, and the two sibling seven-day messages use the next two ids.
        Id = 53635;
    }

    public override Pt createNew()
    {
        return new pt_seven_day_target_info_d183();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The field shares its entry type's name; on this line it means the field, which is
            // replaced so earlier targets are dropped.
            seven_day_target_info_list = new List<seven_day_target_info_list>();
            for (int index = 0; index < num; index++)
            {
                seven_day_target_info_list item = new seven_day_target_info_list();
                item.fromBinary(reader);
                seven_day_target_info_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Ten targets give a count of 10, then ten entries.
            ushort num = (ushort)seven_day_target_info_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                seven_day_target_info_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
