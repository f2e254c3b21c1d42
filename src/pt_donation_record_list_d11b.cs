/*
 * Decodes and encodes a count-prefixed list of donation_record_list entries; each entry reads and
 * writes its own fields through the reader or writer it is handed, so the code here only frames
 * them.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_donation_record_list_d11b : Pt
{
    /// <summary>
    /// The field shares its name with its element type: where a type is expected the name means the
    /// record class, and elsewhere it means this list.
    /// </summary>
    public List<donation_record_list> donation_record_list = new List<donation_record_list>();

    public pt_donation_record_list_d11b()
    {
        Id = 53531;
    }

    public override Pt createNew()
    {
        return new pt_donation_record_list_d11b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            donation_record_list = new List<donation_record_list>();
            for (int index = 0; index < num; index++)
            {
                donation_record_list item = new donation_record_list();
                item.fromBinary(reader);
                donation_record_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)donation_record_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                donation_record_list item = donation_record_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
