/*
 * The ranked arena rewards and their states.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The arena rewards as a ushort count followed by each reward's bytes.
/// </summary>
public class pt_sky_ladder_reward_d267 : Pt
{
    public List<reward_info> rewards = new List<reward_info>();

    public pt_sky_ladder_reward_d267()
    {
        // 53863 is hexadecimal D267, the class name's suffix.
        Id = 53863;
    }

    public override Pt createNew()
    {
        return new pt_sky_ladder_reward_d267();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode, so reward states from an earlier message are
            // dropped.
            rewards = new List<reward_info>();
            for (int index = 0; index < num; index++)
            {
                reward_info item = new reward_info();
                item.fromBinary(reader);
                rewards.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Six rewards give a count of 6, then six entries in list order.
            ushort num = (ushort)rewards.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                rewards[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
