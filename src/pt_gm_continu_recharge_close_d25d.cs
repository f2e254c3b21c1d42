/*
 * The time window of the continuous-recharge event; an end of 0 closes it.
 */
using st.net.NetBase;

/// <summary>
/// Holds the event's start and end time as two uints, read and written in that order.
/// </summary>
public class pt_gm_continu_recharge_close_d25d : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_gm_continu_recharge_close_d25d()
    {
        // 53853 is 0xD25D, matching the class-name suffix.
        Id = 53853;
    }

    public override Pt createNew()
    {
        return new pt_gm_continu_recharge_close_d25d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
        // end_time is read second, matching the write order in toBinary.
        end_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(start_time);
        writer.write_int(end_time);
        return writer.data;
    }
}
