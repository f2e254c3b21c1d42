/*
 * The growth-guide entries done.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with a counted list of id_list records; each record decodes and encodes itself through
/// the same reader or writer.
/// </summary>
public class pt_growth_bible_info_d178 : Pt
{
    public List<id_list> datas = new List<id_list>();

    public pt_growth_bible_info_d178()
    {
        // 53624 is 0xD178, matching the class name's suffix.
        Id = 53624;
    }

    public override Pt createNew()
    {
        return new pt_growth_bible_info_d178();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The 16-bit count comes first, and each record then reads its own fields in turn.
            ushort num = reader.Read_ushort();
            datas = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count is written as a ushort ahead of the records, mirroring fromBinary.
            ushort num = (ushort)datas.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                datas[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
