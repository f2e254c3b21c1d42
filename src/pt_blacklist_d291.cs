/*
 * The players the player blocked.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the blocked players as one list, sent as a ushort count followed by each entry, which
/// reads or writes its own fields through the shared reader or writer.
/// </summary>
public class pt_blacklist_d291 : Pt
{
    public List<blacklist_list> blacklist_list = new List<blacklist_list>();

    public pt_blacklist_d291()
    {
        // 53905 is 0xD291, the code in the class name.
        Id = 53905;
    }

    public override Pt createNew()
    {
        return new pt_blacklist_d291();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list is made on each decode, and a count of 0 yields an empty blacklist.
            blacklist_list = new List<blacklist_list>();
            for (int index = 0; index < num; index++)
            {
                blacklist_list item = new blacklist_list();
                item.fromBinary(reader);
                blacklist_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)blacklist_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                blacklist_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
