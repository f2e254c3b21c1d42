/*
 * Asks to recast an item, keeping the locked props.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message of a signed item_id followed by a counted list of uint prop values, written inline
/// rather than as records.
/// </summary>
public class pt_item_recoin_d116 : Pt
{
    public int item_id;
    public List<uint> item_prop_list = new List<uint>();

    public pt_item_recoin_d116()
    {
        // 53526 is 0xD116, the class name's suffix.
        Id = 53526;
    }

    public override Pt createNew()
    {
        return new pt_item_recoin_d116();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        item_id = reader.Read_int();
        {
            // After item_id, the count tells how many uints follow; a count of 2 reads two values.
            ushort num = reader.Read_ushort();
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
        writer.write_int(item_id);
        {
            // The count and values are written in the order fromBinary reads them.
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
