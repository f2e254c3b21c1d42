/*
 * The stars of all worn equipment together.
 */
using st.net.NetBase;

/// <summary>
/// Carries a single uint, the total star count of the worn equipment, as the whole body of the
/// message.
/// </summary>
public class pt_all_star_d164 : Pt
{
    public uint star_num;

    public pt_all_star_d164()
    {
        // 53604 is 0xD164, the code in the class name.
        Id = 53604;
    }

    public override Pt createNew()
    {
        return new pt_all_star_d164();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        star_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(star_num);
        return writer.data;
    }
}
