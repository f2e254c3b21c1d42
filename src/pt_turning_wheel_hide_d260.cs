/*
 * The time window of the turning wheel; an end of 0 hides it.
 */
using st.net.NetBase;

public class pt_turning_wheel_hide_d260 : Pt
{
    public uint start_time;
    public uint end_time;

    public pt_turning_wheel_hide_d260()
    {
        // Id is 0xD260, one above the wheel config message.
        Id = 53856;
    }

    public override Pt createNew()
    {
        return new pt_turning_wheel_hide_d260();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Same two-field layout as pt_treasure_activity_time_d404: start_time, then end_time,
        // written back in that order. Both are carried with no range check.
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
