/*
 * The missed activities whose rewards can be bought back.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// One list whose field has the same name as its entry type: a ushort count, then each entry's
/// bytes.
/// </summary>
public class pt_retrueve_info_d15b : Pt
{
    public List<retrueve_info> retrueve_info = new List<retrueve_info>();

    public pt_retrueve_info_d15b()
    {
        // 53595 is hexadecimal D15B, the class name's suffix.
        Id = 53595;
    }

    public override Pt createNew()
    {
        return new pt_retrueve_info_d15b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Where a value is expected, as here and in the Add call, retrueve_info means the
            // field; after new and in the declaration it names the type. The list is replaced on
            // each decode.
            retrueve_info = new List<retrueve_info>();
            for (int index = 0; index < num; index++)
            {
                retrueve_info item = new retrueve_info();
                item.fromBinary(reader);
                retrueve_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)retrueve_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                retrueve_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
