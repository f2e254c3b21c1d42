/*
 * The result of a ranked arena fight.
 */
using st.net.NetBase;

/// <summary>
/// The payload is one signed int, the result, with nothing after it.
/// </summary>
public class pt_sky_ladder_scene_result_d268 : Pt
{
    public int result;

    public pt_sky_ladder_scene_result_d268()
    {
        // 53864 is hexadecimal D268, the class name's suffix.
        Id = 53864;
    }

    public override Pt createNew()
    {
        return new pt_sky_ladder_scene_result_d268();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read_int here pairs with write_int in toBinary.
        result = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(result);
        return writer.data;
    }
}
