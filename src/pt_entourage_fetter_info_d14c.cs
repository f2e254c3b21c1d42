/*
 * Moves the entourage_fetter_info records of one message between a byte array and a list, with a
 * ushort count ahead of the records.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_fetter_info_d14c : Pt
{
    /// <summary>
    /// Field and element type share one name; in declarations and after new it names the record
    /// class, while in member access such as Add it names this list.
    /// </summary>
    public List<entourage_fetter_info> entourage_fetter_info = new List<entourage_fetter_info>();

    public pt_entourage_fetter_info_d14c()
    {
        Id = 53580;
    }

    public override Pt createNew()
    {
        return new pt_entourage_fetter_info_d14c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list replaces any earlier one, so stale entries never survive a decode.
            entourage_fetter_info = new List<entourage_fetter_info>();
            for (int index = 0; index < num; index++)
            {
                entourage_fetter_info item = new entourage_fetter_info();
                item.fromBinary(reader);
                entourage_fetter_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)entourage_fetter_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                entourage_fetter_info item = entourage_fetter_info[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
