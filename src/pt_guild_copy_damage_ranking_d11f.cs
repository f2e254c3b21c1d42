/*
 * Damage ranking of a guild dungeon.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message carrying a counted list of guild_copy_damage_ranking rows. The field shares its element
/// type's name, and C# resolves that name by context: after new it means the type, while .Add and
/// indexing use the field.
/// </summary>
public class pt_guild_copy_damage_ranking_d11f : Pt
{
    public List<guild_copy_damage_ranking> guild_copy_damage_ranking = new List<guild_copy_damage_ranking>();

    public pt_guild_copy_damage_ranking_d11f()
    {
        // 53535 is 0xD11F, matching the class name.
        Id = 53535;
    }

    public override Pt createNew()
    {
        return new pt_guild_copy_damage_ranking_d11f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list replaces the previous one before any row is read.
            guild_copy_damage_ranking = new List<guild_copy_damage_ranking>();
            for (int index = 0; index < num; index++)
            {
                guild_copy_damage_ranking item = new guild_copy_damage_ranking();
                item.fromBinary(reader);
                guild_copy_damage_ranking.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count written and the number of rows written both come from the same cast value.
            ushort num = (ushort)guild_copy_damage_ranking.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                guild_copy_damage_ranking[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
