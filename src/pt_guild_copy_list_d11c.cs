/*
 * Guild dungeons, added or updated.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message holding a counted list of guild_copy_list entries; its two methods are exact mirrors,
/// writing or reading the count first and then each entry.
/// </summary>
public class pt_guild_copy_list_d11c : Pt
{
    public List<guild_copy_list> guild_copy_list = new List<guild_copy_list>();

    public pt_guild_copy_list_d11c()
    {
        // 53532 is 0xD11C, as in the class name.
        Id = 53532;
    }

    public override Pt createNew()
    {
        return new pt_guild_copy_list_d11c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The old list is dropped, so the field holds only this packet's entries.
            guild_copy_list = new List<guild_copy_list>();
            for (int index = 0; index < num; index++)
            {
                guild_copy_list item = new guild_copy_list();
                item.fromBinary(reader);
                guild_copy_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Casting the count to ushort and looping to that same value keeps the header and body
            // in step.
            ushort num = (ushort)guild_copy_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_copy_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
