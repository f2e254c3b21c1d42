/*
 * The recharge rebates of the player.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Lists the player's recharge rebates as charge_active entries held in rewards. The body is a
/// 16-bit count, then each entry's own fields. Decoding builds a new list and lets every entry read
/// itself from the shared reader; encoding writes the count and asks each entry to write itself in
/// the same order.
/// </summary>
public class pt_ret_charge_active_e11c : Pt
{
    public List<charge_active> rewards = new List<charge_active>();

    public pt_ret_charge_active_e11c()
    {
        Id = 57628;
    }

    public override Pt createNew()
    {
        return new pt_ret_charge_active_e11c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            rewards = new List<charge_active>();
            for (int index = 0; index < num; index++)
            {
                charge_active item = new charge_active();
                item.fromBinary(reader);
                rewards.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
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
