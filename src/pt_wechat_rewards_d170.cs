/*
 * The share-game reward state and time.
 */
using st.net.NetBase;

public class pt_wechat_rewards_d170 : Pt
{
    public uint wechat_rewards_state;
    public uint wechat_rewards_time;

    public pt_wechat_rewards_d170()
    {
        // Id is 0xD170, the class name suffix.
        Id = 53616;
    }

    public override Pt createNew()
    {
        return new pt_wechat_rewards_d170();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // wechat_rewards_state comes before wechat_rewards_time, and toBinary keeps that order;
        // reordering one side would swap the two values.
        wechat_rewards_state = reader.Read_uint();
        wechat_rewards_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Both values pass through unchanged, and nothing is checked.
        writer.write_int(wechat_rewards_state);
        writer.write_int(wechat_rewards_time);
        return writer.data;
    }
}
