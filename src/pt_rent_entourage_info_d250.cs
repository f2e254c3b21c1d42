/*
 * The heroes that can be hired.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Lists the hireable heroes as rent_entourage_list entries held in datas. The body is a 16-bit
/// count followed by each entry's own encoding, written and read in list order through one shared
/// writer or reader. Nothing marks where one entry ends except that entry's own fields.
/// </summary>
public class pt_rent_entourage_info_d250 : Pt
{
    public List<rent_entourage_list> datas = new List<rent_entourage_list>();

    public pt_rent_entourage_info_d250()
    {
        Id = 53840;
    }

    public override Pt createNew()
    {
        return new pt_rent_entourage_info_d250();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Replaced before filling, so a reused instance drops its earlier entries.
            datas = new List<rent_entourage_list>();
            for (int index = 0; index < num; index++)
            {
                rent_entourage_list item = new rent_entourage_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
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
