/*
 * Changes to the main player's values (each a property: sort, type, new data).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_update_property_b105 : Pt
{
    public List<property> property_list = new List<property>();

    public pt_update_property_b105()
    {
        // Id is 0xB105, the class name suffix.
        Id = 45317;
    }

    public override Pt createNew()
    {
        return new pt_update_property_b105();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // A 16-bit count comes first, then that many property entries read one after another
            // from the same reader; a count of 0 gives an empty list.
            ushort num = reader.Read_ushort();
            property_list = new List<property>();
            for (int index = 0; index < num; index++)
            {
                property item = new property();
                item.fromBinary(reader);
                property_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)property_list.Count;
            // The cast keeps the low 16 bits and the loop uses it, so 65,536 properties would send
            // a count of 0 and no entries.
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                property item = property_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
