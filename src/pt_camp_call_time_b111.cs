/*
 * The seconds left before the camp leader can call the camp to arms again.
 */
using st.net.NetBase;

public class pt_camp_call_time_b111 : Pt
{
    public uint cd = 0;

    public pt_camp_call_time_b111()
    {
        Id = 45329;
    }

    public override Pt createNew()
    {
        return new pt_camp_call_time_b111();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        cd = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(cd);
        return writer.data;
    }
}
