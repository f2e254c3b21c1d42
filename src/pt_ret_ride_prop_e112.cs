/*
 * Values of the player's mount that changed (by MountPropChangeType).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Only the changed mount values are carried: a ushort count, then each entry's bytes in list
/// order.
/// </summary>
public class pt_ret_ride_prop_e112 : Pt
{
    public List<ride_prop_list> props = new List<ride_prop_list>();

    public pt_ret_ride_prop_e112()
    {
        // 57618 is hexadecimal E112, the class name's suffix.
        Id = 57618;
    }

    public override Pt createNew()
    {
        return new pt_ret_ride_prop_e112();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode, so this message holds only the changes it
            // carried, not earlier ones.
            props = new List<ride_prop_list>();
            for (int index = 0; index < num; index++)
            {
                ride_prop_list item = new ride_prop_list();
                item.fromBinary(reader);
                props.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)props.Count;
            // Three changed values give a count of 3, then the three entries.
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                props[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
