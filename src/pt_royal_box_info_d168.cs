/*
 * The treasure pavilion: its limit state, its time and its boxes.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Two uint fields and then a count-prefixed list of boxes, read and written in the same order.
/// </summary>
public class pt_royal_box_info_d168 : Pt
{
    public uint royal_box_astrict;
    public uint royal_box_time;
    public List<royal_box_list> royal_box_list = new List<royal_box_list>();

    public pt_royal_box_info_d168()
    {
        // 53608 is hexadecimal D168, the class name's suffix.
        Id = 53608;
    }

    public override Pt createNew()
    {
        return new pt_royal_box_info_d168();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        royal_box_astrict = reader.Read_uint();
        // The time sits between the limit state and the box count, so the count is the third value
        // read.
        royal_box_time = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is replaced rather than cleared, so boxes from an earlier message are
            // dropped.
            royal_box_list = new List<royal_box_list>();
            for (int index = 0; index < num; index++)
            {
                royal_box_list item = new royal_box_list();
                item.fromBinary(reader);
                royal_box_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(royal_box_astrict);
        writer.write_int(royal_box_time);
        {
            // With no boxes, the two uints are still written, followed by a count of 0.
            ushort num = (ushort)royal_box_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                royal_box_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
