/*
 * Net delay probe, sent by the client and answered by the server in kind; no body.
 */
using st.net.NetBase;

public class pt_ping_a1f0 : Pt
{
    public pt_ping_a1f0()
    {
        Id = 41456;
    }

    public override Pt createNew()
    {
        return new pt_ping_a1f0();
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
