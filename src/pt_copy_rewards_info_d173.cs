/*
 * A story dungeon sweep: the items got.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Serializes only a list of item_list entries: a ushort count, then each entry, read or written by
/// the entry itself against the shared reader or writer.
/// </summary>
public class pt_copy_rewards_info_d173 : Pt
{
    public List<item_list> item_list = new List<item_list>();

    public pt_copy_rewards_info_d173()
    {
        Id = 53619;
    }

    public override Pt createNew()
    {
        return new pt_copy_rewards_info_d173();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced rather than cleared, so calling fromBinary twice keeps only the
            // second buffer's items.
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
            // Counts above 65535 do not fit the ushort prefix, so the list must stay within that
            // size.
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
