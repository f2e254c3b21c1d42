/*
 * The time window of the consume rank; an end of 0 closes it.
 */
using st.net.NetBase;

/// <summary>
/// Gives the consume rank's start and end times as two unsigned fields, read and written in that
/// order. Nothing on the wire names them, so swapping the two lines in either method would swap the
/// values on the other side.
/// </summary>
public class pt_rank_consume_activity_time_d40b : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_rank_consume_activity_time_d40b()
    {
        Id = 54283;
    }

    public override Pt createNew()
    {
        return new pt_rank_consume_activity_time_d40b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        start_time = reader.Read_uint();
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
