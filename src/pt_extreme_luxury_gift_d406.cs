/*
 * Carries gift data as two back-to-back counted lists: extreme_luxury_gift_info entries first,
 * then extreme_ranklist entries. Each list has its own ushort count, and the second count is only
 * reached after every record of the first list has consumed its bytes, so both methods must keep
 * the lists in this order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_extreme_luxury_gift_d406 : Pt
{
    /// <summary>
    /// Both fields share names with their element types; in type positions the names mean the
    /// record classes, and elsewhere these lists.
    /// </summary>
    public List<extreme_luxury_gift_info> extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
    public List<extreme_ranklist> extreme_ranklist = new List<extreme_ranklist>();

    public pt_extreme_luxury_gift_d406()
    {
        Id = 54278;
    }

    public override Pt createNew()
    {
        return new pt_extreme_luxury_gift_d406();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            extreme_luxury_gift_info = new List<extreme_luxury_gift_info>();
            for (int index = 0; index < num; index++)
            {
                extreme_luxury_gift_info item = new extreme_luxury_gift_info();
                item.fromBinary(reader);
                extreme_luxury_gift_info.Add(item);
            }
        }
        {
            // With 3 gift entries and 2 rank entries the stream is count 3, three gift records,
            // count 2, two rank records; this count sits right after the third gift record.
            ushort num = reader.Read_ushort();
            extreme_ranklist = new List<extreme_ranklist>();
            for (int index = 0; index < num; index++)
            {
                extreme_ranklist item = new extreme_ranklist();
                item.fromBinary(reader);
                extreme_ranklist.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)extreme_luxury_gift_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                extreme_luxury_gift_info item = extreme_luxury_gift_info[index];
                item.toBinary(writer);
            }
        }
        {
            ushort num = (ushort)extreme_ranklist.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                extreme_ranklist item = extreme_ranklist[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
