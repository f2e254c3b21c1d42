/*
 * The seconds left in the instance.
 */
using st.net.NetBase;

/// <summary>
/// Wraps one signed int, the seconds left, and copies it to and from bytes with a single read or
/// write.
/// </summary>
public class pt_copy_exist_time_d223 : Pt
{
    public int time_len;

    public pt_copy_exist_time_d223()
    {
        Id = 53795;
    }

    public override Pt createNew()
    {
        return new pt_copy_exist_time_d223();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read as a signed int, unlike the uint fields of the neighbouring messages.
        time_len = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(time_len);
        return writer.data;
    }
}
