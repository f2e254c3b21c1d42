/*
 * The climbing tower was reset: the floor it starts from again (floors done).
 */
using st.net.NetBase;

public class pt_climb_tower_reset_d2c0 : Pt
{
    public uint curr_tower = 0;

    public pt_climb_tower_reset_d2c0()
    {
        Id = 53952;
    }

    public override Pt createNew()
    {
        return new pt_climb_tower_reset_d2c0();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        curr_tower = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(curr_tower);
        return writer.data;
    }
}
