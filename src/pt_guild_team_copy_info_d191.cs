/*
 * Guild team dungeons: the one called (0 = none), the scene joined, who called, and the waves
 * killed per dungeon.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with three scalars ahead of a counted list of guild_team_copy_list entries; both methods
/// handle the scalars before the count.
/// </summary>
public class pt_guild_team_copy_info_d191 : Pt
{
    public uint call_upon_id;
    public uint join_scene_id;
    /// <summary>
    /// This is the only 64-bit field here, read with Read_ulong and written with write_long.
    /// </summary>
    public ulong call_upon_uid;
    public List<guild_team_copy_list> guild_team_copy_list = new List<guild_team_copy_list>();

    public pt_guild_team_copy_info_d191()
    {
        // 53649 is 0xD191, matching the class name's suffix.
        Id = 53649;
    }

    public override Pt createNew()
    {
        return new pt_guild_team_copy_info_d191();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The wire order is call_upon_id, join_scene_id, call_upon_uid, then the list count and
        // entries. Reading them out of order would misalign everything after.
        call_upon_id = reader.Read_uint();
        join_scene_id = reader.Read_uint();
        call_upon_uid = reader.Read_ulong();
        {
            ushort num = reader.Read_ushort();
            // The list is rebuilt on each decode, so an empty list arrives as a count of 0.
            guild_team_copy_list = new List<guild_team_copy_list>();
            for (int index = 0; index < num; index++)
            {
                guild_team_copy_list item = new guild_team_copy_list();
                item.fromBinary(reader);
                guild_team_copy_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(call_upon_id);
        writer.write_int(join_scene_id);
        writer.write_long(call_upon_uid);
        {
            ushort num = (ushort)guild_team_copy_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_team_copy_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
