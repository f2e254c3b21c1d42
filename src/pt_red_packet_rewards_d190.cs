/*
 * What the player got from a red packet.
 */
using st.net.NetBase;

/// <summary>
/// Carries what a red packet gave the player as one unsigned amount. It is the only field, and both
/// methods read or write it in the same position.
/// </summary>
public class pt_red_packet_rewards_d190 : Pt
{
    public uint packet_rewards_num;

    public pt_red_packet_rewards_d190()
    {
        Id = 53648;
    }

    public override Pt createNew()
    {
        return new pt_red_packet_rewards_d190();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        packet_rewards_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(packet_rewards_num);
        return writer.data;
    }
}
