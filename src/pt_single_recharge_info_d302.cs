/*
 * The single-recharge event: its time window and steps.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Two uints for the time window, then a count-prefixed list of steps.
/// </summary>
public class pt_single_recharge_info_d302 : Pt
{
    public uint startTime;
    public uint endTime;
    /// <summary>
    /// Entries of single_des, each decoded from the shared reader in turn.
    /// </summary>
    public List<single_des> singles = new List<single_des>();

    public pt_single_recharge_info_d302()
    {
        Id = 54018;
    }

    public override Pt createNew()
    {
        return new pt_single_recharge_info_d302();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        startTime = reader.Read_uint();
        // startTime is read before endTime, and toBinary uses the same order, so swapping one side
        // alone would exchange the two values.
        endTime = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode, so steps from an earlier message are dropped.
            singles = new List<single_des>();
            for (int index = 0; index < num; index++)
            {
                single_des item = new single_des();
                item.fromBinary(reader);
                singles.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        {
            ushort num = (ushort)singles.Count;
            // Steps follow the count in list order.
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                singles[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
