/*
 * The times gold was bought with diamonds today.
 */
using st.net.NetBase;

/// <summary>
/// Carries one uint, the number of gold purchases made with diamonds today, as the only field of
/// the message.
/// </summary>
public class pt_buy_coin_d163 : Pt
{
    public uint buy_coin_time;

    public pt_buy_coin_d163()
    {
        // 53603 is 0xD163, the code in the class name.
        Id = 53603;
    }

    public override Pt createNew()
    {
        return new pt_buy_coin_d163();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        buy_coin_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(buy_coin_time);
        return writer.data;
    }
}
