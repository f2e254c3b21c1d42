/*
 * The seconds left before the abyss box of the scene appears again; 0 when it is there.
 */
using st.net.NetBase;

public class pt_abyss_box_time_b112 : Pt
{
    public uint time = 0;

    public pt_abyss_box_time_b112()
    {
        Id = 45330;
    }

    public override Pt createNew()
    {
        return new pt_abyss_box_time_b112();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(time);
        return writer.data;
    }
}
