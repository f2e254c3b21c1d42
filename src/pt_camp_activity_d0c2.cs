/*
 * The main player's rank activity: rank exp and the exp the next rank needs, the honour gained today and the day's most, and whether the rank's prize waits (1) or was taken (0).
 */
using st.net.NetBase;

public class pt_camp_activity_d0c2 : Pt
{
    public uint military_exp = 0;
    public uint need_exp = 0;
    public uint honor_today = 0;
    public uint honor_max = 0;
    public uint prize = 0;

    public pt_camp_activity_d0c2()
    {
        Id = 53442;
    }

    public override Pt createNew()
    {
        return new pt_camp_activity_d0c2();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        military_exp = reader.Read_uint();
        need_exp = reader.Read_uint();
        honor_today = reader.Read_uint();
        honor_max = reader.Read_uint();
        prize = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(military_exp);
        writer.write_int(need_exp);
        writer.write_int(honor_today);
        writer.write_int(honor_max);
        writer.write_int(prize);
        return writer.data;
    }
}
