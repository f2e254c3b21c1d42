/*
 * Guild buildings, added or updated.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message wrapping a counted list of guild_building_list entries. The field has the same name as
/// its element type: C# resolves new guild_building_list() to the type and guild_building_list.Add
/// to the field.
/// </summary>
public class pt_guild_building_list_d11a : Pt
{
    public List<guild_building_list> guild_building_list = new List<guild_building_list>();

    public pt_guild_building_list_d11a()
    {
        // 53530 is 0xD11A, the class name's suffix.
        Id = 53530;
    }

    public override Pt createNew()
    {
        return new pt_guild_building_list_d11a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Decoding swaps in a new list, so entries from an earlier packet are not kept.
            guild_building_list = new List<guild_building_list>();
            for (int index = 0; index < num; index++)
            {
                guild_building_list item = new guild_building_list();
                item.fromBinary(reader);
                guild_building_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // With an empty list, only the count, 0, is written.
            ushort num = (ushort)guild_building_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_building_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
