/*
 * A quick buy went through.
 */
using st.net.NetBase;

/// <summary>
/// Signals that a quick buy went through. The packet has no fields, so fromBinary only creates the
/// reader and toBinary returns the data of an empty writer.
/// </summary>
public class pt_quick_buy_succeed_d160 : Pt
{
    public pt_quick_buy_succeed_d160()
    {
        Id = 53600;
    }

    public override Pt createNew()
    {
        return new pt_quick_buy_succeed_d160();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        return writer.data;
    }
}
