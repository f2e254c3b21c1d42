/*
 * Represents an exit-queue message with no body: decoding reads nothing and encoding returns the
 * bytes of a fresh, empty writer.
 */
using st.net.NetBase;

public class pt_exit_queue_a10e : Pt
{
    public pt_exit_queue_a10e()
    {
        Id = 41230;
    }

    public override Pt createNew()
    {
        return new pt_exit_queue_a10e();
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
