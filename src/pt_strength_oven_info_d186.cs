/*
 * The power pots and their levels.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_strength_oven_info_d186 : Pt
{
    public List<strength_oven_list> strength_oven_list = new List<strength_oven_list>();

    public pt_strength_oven_info_d186()
    {
        // Id is 0xD186, the class name suffix.
        Id = 53638;
    }

    public override Pt createNew()
    {
        return new pt_strength_oven_info_d186();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The list is prefixed by a 16-bit count. A count of 0 leaves an empty list, and the
            // new list replaces whatever this instance held before.
            ushort num = reader.Read_ushort();
            strength_oven_list = new List<strength_oven_list>();
            for (int index = 0; index < num; index++)
            {
                strength_oven_list item = new strength_oven_list();
                item.fromBinary(reader);
                strength_oven_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The cast keeps the low 16 bits and the loop uses the cast value. So 65,537 entries
            // would send a count of 1 and only the first entry.
            ushort num = (ushort)strength_oven_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                strength_oven_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
