/*
 * Members of my guild, added or updated.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message carrying a counted list of guild_member_list entries, which share their type's name with
/// the field. Both methods use the same layout: the count, then the entries.
/// </summary>
public class pt_guild_member_info_d112 : Pt
{
    public List<guild_member_list> guild_member_list = new List<guild_member_list>();

    public pt_guild_member_info_d112()
    {
        // 53522 is 0xD112, as in the class name.
        Id = 53522;
    }

    public override Pt createNew()
    {
        return new pt_guild_member_info_d112();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list is made each time, so members from an earlier decode are not kept in this
            // object.
            guild_member_list = new List<guild_member_list>();
            for (int index = 0; index < num; index++)
            {
                guild_member_list item = new guild_member_list();
                item.fromBinary(reader);
                guild_member_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The number of entries written matches the count written, since both use num.
            ushort num = (ushort)guild_member_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_member_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
