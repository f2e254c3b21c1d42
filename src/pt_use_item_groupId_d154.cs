/*
 * The times each item group was used today.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_use_item_groupId_d154 : Pt
{
    public List<use_item_groupId> use_item_groupId = new List<use_item_groupId>();

    public pt_use_item_groupId_d154()
    {
        // Id is 0xD154, the class name suffix.
        Id = 53588;
    }

    public override Pt createNew()
    {
        return new pt_use_item_groupId_d154();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The body is a 16-bit count followed by that many use_item_groupId entries; a count
            // of 0 yields an empty list rather than null.
            ushort num = reader.Read_ushort();
            use_item_groupId = new List<use_item_groupId>();
            for (int index = 0; index < num; index++)
            {
                use_item_groupId item = new use_item_groupId();
                // Each entry reads from the shared reader, directly after the previous one.
                item.fromBinary(reader);
                use_item_groupId.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)use_item_groupId.Count;
            // With 65,537 entries the cast gives 1, and since the loop uses num, only the first
            // entry is written.
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                use_item_groupId[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
