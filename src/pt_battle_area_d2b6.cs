/*
 * Who holds the stronghold in a stronghold battle (FightOnePointArea).
 */
using st.net.NetBase;

/// <summary>
/// Carries one uint telling who holds the stronghold, read and written as the only field of the
/// message.
/// </summary>
public class pt_battle_area_d2b6 : Pt
{
    public uint area = 0;

    public pt_battle_area_d2b6()
    {
        // 53942 is 0xD2B6, the code in the class name.
        Id = 53942;
    }

    public override Pt createNew()
    {
        return new pt_battle_area_d2b6();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        area = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(area);
        return writer.data;
    }
}
