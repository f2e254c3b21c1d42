/*
 * The guild list; guild_state NEW (UpdateGuildState) replaces the list held, otherwise the guilds
 * are added or updated.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds a state code and a list of guild entries, encoded as a uint state, then a ushort count,
/// then each entry through the shared reader or writer. The state comes first on the wire, so a
/// reader has it before any guild.
/// </summary>
public class pt_all_guild_list_info_d111 : Pt
{
    public uint guild_state;
    public List<guild_info_list> guild_info_list = new List<guild_info_list>();

    public pt_all_guild_list_info_d111()
    {
        Id = 53521;
    }

    public override Pt createNew()
    {
        return new pt_all_guild_list_info_d111();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        guild_state = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on every decode, so guilds from an earlier message never remain
            // in this object.
            guild_info_list = new List<guild_info_list>();
            for (int index = 0; index < num; index++)
            {
                guild_info_list item = new guild_info_list();
                item.fromBinary(reader);
                guild_info_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // The state must be written before the count to match the read order in fromBinary.
        writer.write_int(guild_state);
        {
            ushort num = (ushort)guild_info_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_info_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
