/*
 * Asks the server for an action given by its code and two numbers.
 */
using st.net.NetBase;

/// <summary>
/// Carries a request made of an action code, two 64-bit values and a sequence number. toBinary
/// writes them in the same order that fromBinary reads them (int, two ulongs, uint), so the two
/// methods must be changed together.
/// </summary>
public class pt_action_two_int_d012 : Pt
{
    public int action;
    public ulong data_One;
    public ulong data_Two;
    public uint seq;

    public pt_action_two_int_d012()
    {
        // 53266 is 0xD012, the code in the class name.
        Id = 53266;
    }

    public override Pt createNew()
    {
        return new pt_action_two_int_d012();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        action = reader.Read_int();
        data_One = reader.Read_ulong();
        data_Two = reader.Read_ulong();
        seq = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(action);
        writer.write_long(data_One);
        writer.write_long(data_Two);
        writer.write_int(seq);
        return writer.data;
    }
}
