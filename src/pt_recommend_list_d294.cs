/*
 * The players the server recommends as friends.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Lists the players the server recommends as friends, each as a relation_info entry after a 16-bit
/// count. Decoding makes a new list and lets each entry read its own fields from the shared reader.
/// Encoding writes the count, then asks each entry to write itself in the same order.
/// </summary>
public class pt_recommend_list_d294 : Pt
{
    public List<relation_info> relation_info = new List<relation_info>();

    public pt_recommend_list_d294()
    {
        Id = 53908;
    }

    public override Pt createNew()
    {
        return new pt_recommend_list_d294();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            relation_info = new List<relation_info>();
            for (int index = 0; index < num; index++)
            {
                relation_info item = new relation_info();
                item.fromBinary(reader);
                relation_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)relation_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                relation_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
