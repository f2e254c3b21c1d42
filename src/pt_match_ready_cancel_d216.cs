/*
 * A matched player did not get ready.
 */
using st.net.NetBase;

/// <summary>
/// The class has no fields: the id is the whole message. fromBinary reads nothing and toBinary
/// returns the data of an empty writer.
/// </summary>
public class pt_match_ready_cancel_d216 : Pt
{
    public pt_match_ready_cancel_d216()
    {
        // 53782 is 0xD216.
        Id = 53782;
    }

    public override Pt createNew()
    {
        return new pt_match_ready_cancel_d216();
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
