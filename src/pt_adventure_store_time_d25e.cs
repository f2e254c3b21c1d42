/*
 * The server time (seconds) until which the adventure store is open; 0 when closed.
 */
using st.net.NetBase;

public class pt_adventure_store_time_d25e : Pt
{
    public uint fresh_time = 0;

    public pt_adventure_store_time_d25e()
    {
        Id = 53854;
    }

    public override Pt createNew()
    {
        return new pt_adventure_store_time_d25e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        fresh_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(fresh_time);
        return writer.data;
    }
}
