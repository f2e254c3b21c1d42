/*
 * The time window of the limited-time gift bags; an end of 0 closes it.
 */
using st.net.NetBase;

/// <summary>
/// Holds a start and an end time as two uints, written and read in that order.
/// </summary>
public class pt_flash_gift_bag_time_d419 : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_flash_gift_bag_time_d419()
    {
        Id = 54297;
    }

    public override Pt createNew()
    {
        return new pt_flash_gift_bag_time_d419();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
        // end_time comes second; reading the two in the other order would swap the bounds of the
        // window.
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
