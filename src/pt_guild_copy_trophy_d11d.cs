/*
 * Trophies of the guild dungeons.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message carrying a counted list of guild_copy_trophy_list entries. The field shares its type's
/// name; C# picks the type after new and the field elsewhere.
/// </summary>
public class pt_guild_copy_trophy_d11d : Pt
{
    public List<guild_copy_trophy_list> guild_copy_trophy_list = new List<guild_copy_trophy_list>();

    public pt_guild_copy_trophy_d11d()
    {
        // 53533 is 0xD11D, matching the class name's suffix.
        Id = 53533;
    }

    public override Pt createNew()
    {
        return new pt_guild_copy_trophy_d11d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is rebuilt on every decode, and a count of 0 yields an empty list rather
            // than null.
            guild_copy_trophy_list = new List<guild_copy_trophy_list>();
            for (int index = 0; index < num; index++)
            {
                guild_copy_trophy_list item = new guild_copy_trophy_list();
                item.fromBinary(reader);
                guild_copy_trophy_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count goes first, then each entry writes itself in list order.
            ushort num = (ushort)guild_copy_trophy_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_copy_trophy_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
