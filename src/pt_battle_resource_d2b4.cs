/*
 * The resource points each camp holds in a resource battle (red, blue: 0 to 3).
 */
using st.net.NetBase;

/// <summary>
/// Carries the resource points held by each camp as two uints, red then blue, each from 0 to 3.
/// Both methods keep red first, so swapping the lines on one side would swap the camps.
/// </summary>
public class pt_battle_resource_d2b4 : Pt
{
    public uint red = 0;
    public uint blue = 0;

    public pt_battle_resource_d2b4()
    {
        Id = 53940;
    }

    public override Pt createNew()
    {
        return new pt_battle_resource_d2b4();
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
