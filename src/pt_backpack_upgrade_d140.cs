/*
 * The new bag level after an expansion.
 */
using st.net.NetBase;

/// <summary>
/// Carries one int, the bag level reached after an expansion, as the whole body of the message in
/// both directions.
/// </summary>
public class pt_backpack_upgrade_d140 : Pt
{
    public int backpack_lev;

    public pt_backpack_upgrade_d140()
    {
        // 53568 is 0xD140, the code in the class name.
        Id = 53568;
    }

    public override Pt createNew()
    {
        return new pt_backpack_upgrade_d140();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        backpack_lev = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(backpack_lev);
        return writer.data;
    }
}
