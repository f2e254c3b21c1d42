/*
 * The turning-wheel records.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Turning-wheel records message: a ushort count, then each record's bytes in list order, read and
/// written in that same layout.
/// </summary>
public class pt_ret_gamble_record_e12a : Pt
{
    public List<gamble_record_list> records = new List<gamble_record_list>();

    public pt_ret_gamble_record_e12a()
    {
        // 57642 is hexadecimal E12A, the class name's suffix.
        Id = 57642;
    }

    public override Pt createNew()
    {
        return new pt_ret_gamble_record_e12a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list replaces the old one, so a reused object drops earlier records instead
            // of appending to them.
            records = new List<gamble_record_list>();
            for (int index = 0; index < num; index++)
            {
                gamble_record_list item = new gamble_record_list();
                item.fromBinary(reader);
                records.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Two records give a count of 2, then both records' bytes.
            ushort num = (ushort)records.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                records[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
