/*
 * The props a recast rolled.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message whose body is a counted list of uint prop values, with nothing before or after it.
/// </summary>
public class pt_item_recoin_return_d117 : Pt
{
    public List<uint> item_prop_list = new List<uint>();

    public pt_item_recoin_return_d117()
    {
        // 53527 is 0xD117, as in the class name.
        Id = 53527;
    }

    public override Pt createNew()
    {
        return new pt_item_recoin_return_d117();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced, then filled with num values read one by one.
            item_prop_list = new List<uint>();
            for (int index = 0; index < num; index++)
            {
                item_prop_list.Add(reader.Read_uint());
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The cast count drives both the header and the loop.
            ushort num = (ushort)item_prop_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                writer.write_int(item_prop_list[index]);
            }
        }
        return writer.data;
    }
}
