/*
 * Decodes and encodes the entourage_mastery_info list of one message; each record reads and writes
 * itself, and this class only supplies the leading ushort count and the loop.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_mastery_grow_d199 : Pt
{
    public List<entourage_mastery_info> entourage_mastery_info = new List<entourage_mastery_info>();

    public pt_entourage_mastery_grow_d199()
    {
        Id = 53657;
    }

    public override Pt createNew()
    {
        return new pt_entourage_mastery_grow_d199();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // When the count is 0 the loop is skipped and the field ends as an empty list, never
            // null.
            ushort num = reader.Read_ushort();
            entourage_mastery_info = new List<entourage_mastery_info>();
            for (int index = 0; index < num; index++)
            {
                entourage_mastery_info item = new entourage_mastery_info();
                item.fromBinary(reader);
                entourage_mastery_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)entourage_mastery_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                entourage_mastery_info item = entourage_mastery_info[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
