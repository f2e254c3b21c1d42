/*
 * Damage statistics of a fight: the main player's own damage and each player's damage.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds a fight's damage figures: the main player's own damage as a uint, then a ushort-counted
/// list of per-player entries, each of which reads or writes itself through the shared reader or
/// writer. Both methods keep that order, with own damage first.
/// </summary>
public class pt_battle_damage_info_d2b2 : Pt
{
    public uint self_damage = 0;
    public List<battle_damage_list> battle_damage_list = new List<battle_damage_list>();

    public pt_battle_damage_info_d2b2()
    {
        // 53938 is 0xD2B2, the code in the class name.
        Id = 53938;
    }

    public override Pt createNew()
    {
        return new pt_battle_damage_info_d2b2();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        self_damage = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Each decode starts a new list, so players from an earlier report are not kept.
            battle_damage_list = new List<battle_damage_list>();
            for (int index = 0; index < num; index++)
            {
                battle_damage_list item = new battle_damage_list();
                item.fromBinary(reader);
                battle_damage_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(self_damage);
        {
            ushort num = (ushort)battle_damage_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                battle_damage_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
