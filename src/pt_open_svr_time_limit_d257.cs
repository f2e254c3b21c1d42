/*
 * Seconds left of the whole open-server event.
 */
using st.net.NetBase;

/// <summary>
/// A single signed int, time, is the whole body, read with Read_int and written with write_int.
/// </summary>
public class pt_open_svr_time_limit_d257 : Pt
{
    public int time;

    public pt_open_svr_time_limit_d257()
    {
        // 53847 is 0xD257.
        Id = 53847;
    }

    public override Pt createNew()
    {
        return new pt_open_svr_time_limit_d257();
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
