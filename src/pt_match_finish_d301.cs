/*
 * The match is over; its state is cleared.
 */
using st.net.NetBase;

/// <summary>
/// The class has no fields: the packet id alone carries the message, so the body is empty in both
/// directions.
/// </summary>
public class pt_match_finish_d301 : Pt
{
    public pt_match_finish_d301()
    {
        // 54017 is 0xD301.
        Id = 54017;
    }

    public override Pt createNew()
    {
        return new pt_match_finish_d301();
    }

    public override void fromBinary(byte[] binary)
    {
        // Nothing is read, so any bytes in binary are ignored.
        reader = new ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        return writer.data;
    }
}
