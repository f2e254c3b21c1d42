/*
 * Seconds left of the five-day open-server ranks.
 */
using st.net.NetBase;

/// <summary>
/// The body is one signed int, time. It is read with Read_int, so a negative value survives
/// decoding.
/// </summary>
public class pt_open_svr_five_day_time_d249 : Pt
{
    public int time;

    public pt_open_svr_five_day_time_d249()
    {
        // 53833 is 0xD249.
        Id = 53833;
    }

    public override Pt createNew()
    {
        return new pt_open_svr_five_day_time_d249();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        time = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(time);
        return writer.data;
    }
}
