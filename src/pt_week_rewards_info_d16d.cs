/*
 * The bounty rounds done this week and the weekly rewards already taken.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_week_rewards_info_d16d : Pt
{
    public uint week_rewards_time;
    public List<week_rewards_list> week_rewards_list = new List<week_rewards_list>();

    public pt_week_rewards_info_d16d()
    {
        // Id is 0xD16D, the class name suffix.
        Id = 53613;
    }

    public override Pt createNew()
    {
        return new pt_week_rewards_info_d16d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // week_rewards_time comes before the counted list in both fromBinary and toBinary.
        week_rewards_time = reader.Read_uint();
        {
            // A 16-bit count of week_rewards_list entries comes next. The field is replaced with a
            // new list, so a count of 0 clears earlier entries.
            ushort num = reader.Read_ushort();
            week_rewards_list = new List<week_rewards_list>();
            for (int index = 0; index < num; index++)
            {
                week_rewards_list item = new week_rewards_list();
                item.fromBinary(reader);
                week_rewards_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(week_rewards_time);
        {
            // The cast keeps the low 16 bits of Count and the loop uses that value, so 65,536
            // entries would send a count of 0 and none of them.
            ushort num = (ushort)week_rewards_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                week_rewards_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
