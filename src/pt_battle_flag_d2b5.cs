/*
 * Whether each camp holds the flag in a flag battle (1: held).
 */
using st.net.NetBase;

/// <summary>
/// Carries two uints, red then blue, each 1 when that camp holds the flag. Both methods keep red
/// before blue, so swapping the lines on one side would swap the camps.
/// </summary>
public class pt_battle_flag_d2b5 : Pt
{
    public uint red = 0;
    public uint blue = 0;

    public pt_battle_flag_d2b5()
    {
        // 53941 is 0xD2B5, the code in the class name.
        Id = 53941;
    }

    public override Pt createNew()
    {
        return new pt_battle_flag_d2b5();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        red = reader.Read_uint();
        blue = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(red);
        writer.write_int(blue);
        return writer.data;
    }
}
