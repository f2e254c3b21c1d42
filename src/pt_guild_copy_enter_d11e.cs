/*
 * Who may enter the guild dungeons.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with a counted list of guild_copy_enter_list entries; each entry encodes and decodes
/// itself through the shared reader or writer.
/// </summary>
public class pt_guild_copy_enter_d11e : Pt
{
    public List<guild_copy_enter_list> guild_copy_enter_list = new List<guild_copy_enter_list>();

    public pt_guild_copy_enter_d11e()
    {
        // 53534 is 0xD11E, the class name's suffix.
        Id = 53534;
    }

    public override Pt createNew()
    {
        return new pt_guild_copy_enter_d11e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The count is read before the list is rebuilt; for a count of 3, three entries are
            // decoded one after another.
            ushort num = reader.Read_ushort();
            guild_copy_enter_list = new List<guild_copy_enter_list>();
            for (int index = 0; index < num; index++)
            {
                guild_copy_enter_list item = new guild_copy_enter_list();
                item.fromBinary(reader);
                guild_copy_enter_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count precedes the entries, as fromBinary expects.
            ushort num = (ushort)guild_copy_enter_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_copy_enter_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
