/*
 * The offline experience was claimed.
 */
using st.net.NetBase;

/// <summary>
/// The class has no fields; the id alone is the message. Both methods handle an empty body.
/// </summary>
public class pt_off_line_exp_got_d159 : Pt
{

    public pt_off_line_exp_got_d159()
    {
        // 53593 is 0xD159, one above the id of pt_off_line_exp_d158.
        Id = 53593;
    }

    public override Pt createNew()
    {
        return new pt_off_line_exp_got_d159();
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
