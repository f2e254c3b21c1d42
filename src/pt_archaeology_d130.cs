/*
 * The player's treasure hunt today: the current point, the hunts done, the reward-multiple tries
 * and whether the last one raised it, and the refreshes used.
 */
using st.net.NetBase;

public class pt_archaeology_d130 : Pt
{
    public uint archaeology_id = 0;
    public uint archaeology_time = 0;
    public uint add_rewards_time = 0;
    public uint add_rewards_succeed = 0;
    public uint refresh_time = 0;

    public pt_archaeology_d130()
    {
        Id = 53552;
    }

    public override Pt createNew()
    {
        return new pt_archaeology_d130();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        archaeology_id = reader.Read_uint();
        archaeology_time = reader.Read_uint();
        add_rewards_time = reader.Read_uint();
        add_rewards_succeed = reader.Read_uint();
        refresh_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(archaeology_id);
        writer.write_int(archaeology_time);
        writer.write_int(add_rewards_time);
        writer.write_int(add_rewards_succeed);
        writer.write_int(refresh_time);
        return writer.data;
    }
}
