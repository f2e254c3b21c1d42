/*
 * What the player got from a password red bag: diamonds, and the bags taken of the total.
 */
using st.net.NetBase;

public class pt_password_red_rewards_d1ba : Pt
{
    public uint diamond = 0;
    public uint num = 0;
    public uint total_num = 0;

    public pt_password_red_rewards_d1ba()
    {
        Id = 53690;
    }

    public override Pt createNew()
    {
        return new pt_password_red_rewards_d1ba();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        diamond = reader.Read_uint();
        num = reader.Read_uint();
        total_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(diamond);
        writer.write_int(num);
        writer.write_int(total_num);
        return writer.data;
    }
}
