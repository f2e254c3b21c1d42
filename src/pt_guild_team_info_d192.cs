/*
 * Changes of the guild team dungeon roster.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message carrying a counted list of guild_team_list entries, which decode and encode themselves;
/// the field and its element type share a name.
/// </summary>
public class pt_guild_team_info_d192 : Pt
{
    public List<guild_team_list> guild_team_list = new List<guild_team_list>();

    public pt_guild_team_info_d192()
    {
        // 53650 is 0xD192, the class name's suffix.
        Id = 53650;
    }

    public override Pt createNew()
    {
        return new pt_guild_team_info_d192();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Replaces the list, so repeated decodes do not accumulate entries.
            guild_team_list = new List<guild_team_list>();
            for (int index = 0; index < num; index++)
            {
                guild_team_list item = new guild_team_list();
                item.fromBinary(reader);
                guild_team_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The number of entries written always equals the count written, since both come from
            // num.
            ushort num = (ushort)guild_team_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_team_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
