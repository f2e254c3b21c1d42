/*
 * The repeat-recharge event: its time window, the recharges counted and the times picked and
 * allowed.
 */
using st.net.NetBase;

/// <summary>
/// Describes the repeat-recharge event with five unsigned fields: start and end time, the recharge
/// count num, pick_times and repeat_times. They have no count or tag on the wire, so fromBinary and
/// toBinary must list them in the same order, startTime to repeat_times, as they do.
/// </summary>
public class pt_repeat_recharge_info_d303 : Pt
{
    public uint startTime;
    public uint endTime;
    public uint num;
    public uint pick_times;
    public uint repeat_times;

    public pt_repeat_recharge_info_d303()
    {
        Id = 54019;
    }

    public override Pt createNew()
    {
        return new pt_repeat_recharge_info_d303();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        num = reader.Read_uint();
        pick_times = reader.Read_uint();
        repeat_times = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(num);
        writer.write_int(pick_times);
        writer.write_int(repeat_times);
        return writer.data;
    }
}
