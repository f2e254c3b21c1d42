/*
 * The steps of the all-server treasure event.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the event steps as one list, sent as a ushort count followed by the entries, each of which
/// decodes and encodes itself through the reader or writer passed in.
/// </summary>
public class pt_all_people_info_d403 : Pt
{
    public List<all_people_info> all_people_info = new List<all_people_info>();

    public pt_all_people_info_d403()
    {
        // 54275 is 0xD403, the code in the class name.
        Id = 54275;
    }

    public override Pt createNew()
    {
        return new pt_all_people_info_d403();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list is made on each decode, and a count of 0 yields an empty list.
            all_people_info = new List<all_people_info>();
            for (int index = 0; index < num; index++)
            {
                all_people_info item = new all_people_info();
                item.fromBinary(reader);
                all_people_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)all_people_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                all_people_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
