/*
 * The recharge and spend gift events: the time window, the amounts of the day and in all, and
 * the gift steps (gift_des.type is the GmRechargeType).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries an event's time window, four running amounts and a count-prefixed list of gift_des
/// steps. fromBinary and toBinary share one order: the six uints, then the count, then each
/// gift_des serialized by itself through the shared reader or writer.
/// </summary>
public class pt_gift_recharge_info_d304 : Pt
{
    public uint startTime;
    public uint endTime;
    public uint day_recharge;
    public uint day_spend;
    public uint all_recharge;
    public uint all_spend;
    public List<gift_des> gifts = new List<gift_des>();

    public pt_gift_recharge_info_d304()
    {
        Id = 54020;
    }

    public override Pt createNew()
    {
        return new pt_gift_recharge_info_d304();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The window bounds come first, then day_recharge, day_spend, all_recharge and all_spend;
        // moving one shifts every later value.
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        day_recharge = reader.Read_uint();
        day_spend = reader.Read_uint();
        all_recharge = reader.Read_uint();
        all_spend = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Rebuilt on each decode; with a count of 5, the loop reads five gift_des records back
            // to back.
            gifts = new List<gift_des>();
            for (int index = 0; index < num; index++)
            {
                gift_des item = new gift_des();
                item.fromBinary(reader);
                gifts.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(day_recharge);
        writer.write_int(day_spend);
        writer.write_int(all_recharge);
        writer.write_int(all_spend);
        {
            // The ushort prefix holds at most 65535 steps.
            ushort num = (ushort)gifts.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                gifts[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
