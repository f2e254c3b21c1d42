/*
 * Players waiting for approval to join my guild.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is only a ushort count followed by that many guild_members_entry_list entries. The
/// field has the same name as its type, so `new guild_members_entry_list()` refers to the type and
/// `.Add` or indexing refers to the field.
/// </summary>
public class pt_members_entry_d113 : Pt
{
    public List<guild_members_entry_list> guild_members_entry_list = new List<guild_members_entry_list>();

    public pt_members_entry_d113()
    {
        // 53523 is 0xD113.
        Id = 53523;
    }

    public override Pt createNew()
    {
        return new pt_members_entry_d113();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list is built on each decode, so a reused packet keeps none of its old
            // entries. A count of 0 leaves it empty.
            guild_members_entry_list = new List<guild_members_entry_list>();
            for (int index = 0; index < num; index++)
            {
                guild_members_entry_list item = new guild_members_entry_list();
                item.fromBinary(reader);
                guild_members_entry_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The ushort prefix matches the entries written only while the list holds 65535 or
            // fewer.
            ushort num = (ushort)guild_members_entry_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_members_entry_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
