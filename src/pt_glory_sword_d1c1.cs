/*
 * The level of the player's rubbish sword.
 */
using st.net.NetBase;

/// <summary>
/// Holds one level as a uint and moves it through bytes in a single read or write.
/// </summary>
public class pt_glory_sword_d1c1 : Pt
{
    public uint lev = 0;

    public pt_glory_sword_d1c1()
    {
        // 53697 is 0xD1C1, the class-name suffix.
        Id = 53697;
    }

    public override Pt createNew()
    {
        return new pt_glory_sword_d1c1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        lev = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(lev);
        return writer.data;
    }
}
