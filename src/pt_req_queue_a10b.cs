/*
 * Asks to enter the game with a character; the server answers with the place in its queue.
 */
using st.net.NetBase;

public class pt_req_queue_a10b : Pt
{
    public ulong uid = 0;

    public pt_req_queue_a10b()
    {
        Id = 41227;
    }

    public override Pt createNew()
    {
        return new pt_req_queue_a10b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        return writer.data;
    }

}
