/*
 * The reward of an open-server rank was claimed.
 */
using st.net.NetBase;

/// <summary>
/// Only sort travels in the body, as one uint read and written in both directions.
/// </summary>
public class pt_open_svr_five_day_reward_d24b : Pt
{
    public uint sort;

    public pt_open_svr_five_day_reward_d24b()
    {
        // 53835 is 0xD24B, between the ids of the data packet (0xD24A) and the camp packet
        // (0xD24C).
        Id = 53835;
    }

    public override Pt createNew()
    {
        return new pt_open_svr_five_day_reward_d24b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        sort = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        return writer.data;
    }
}
