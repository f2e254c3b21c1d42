/*
 * Asks again for the place in the login queue; no body.
 */
using st.net.NetBase;

public class pt_req_queue_index_a10c : Pt
{
    public pt_req_queue_index_a10c()
    {
        Id = 41228;
    }

    public override Pt createNew()
    {
        return new pt_req_queue_index_a10c();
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
