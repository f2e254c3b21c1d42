/*
 * The battlefield's report to the main player: its current kill streak.
 */
using st.net.NetBase;

public class pt_battle_report_d2b1 : Pt
{
    public uint continue_kill = 0;

    public pt_battle_report_d2b1()
    {
        Id = 53937;
    }

    public override Pt createNew()
    {
        return new pt_battle_report_d2b1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        continue_kill = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(continue_kill);
        return writer.data;
    }
}
