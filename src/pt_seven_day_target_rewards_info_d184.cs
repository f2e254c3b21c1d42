/*
 * The seven-day targets: the open day and the targets of the player.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The open day as a uint, then a count-prefixed list of target rewards.
/// </summary>
public class pt_seven_day_target_rewards_info_d184 : Pt
{
    public uint day;
    public List<seven_day_target_rewards_list> seven_day_target_rewards_list = new List<seven_day_target_rewards_list>();

    public pt_seven_day_target_rewards_info_d184()
    {
        // 53636 is hexadecimal D184, the class name's suffix.
        Id = 53636;
    }

    public override Pt createNew()
    {
        return new pt_seven_day_target_rewards_info_d184();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // day is read before the count, so moving it would shift where the count is read from.
        day = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode, so rewards from an earlier message do not
            // remain.
            seven_day_target_rewards_list = new List<seven_day_target_rewards_list>();
            for (int index = 0; index < num; index++)
            {
                seven_day_target_rewards_list item = new seven_day_target_rewards_list();
                item.fromBinary(reader);
                seven_day_target_rewards_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // day is written first to mirror the read order. With day 3 and two targets, the layout is
        // 3, 2, then both targets.
        writer.write_int(day);
        {
            ushort num = (ushort)seven_day_target_rewards_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                seven_day_target_rewards_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
