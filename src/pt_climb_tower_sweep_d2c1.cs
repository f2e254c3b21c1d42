/*
 * The climbing tower was swept: the floor reached (floors done).
 */
using st.net.NetBase;

/// <summary>
/// Holds the floor reached by a sweep and moves it through a byte buffer as one uint, read and
/// written in the same single slot.
/// </summary>
public class pt_climb_tower_sweep_d2c1 : Pt
{
    public uint curr_tower = 0;

    public pt_climb_tower_sweep_d2c1()
    {
        // 53953 is 0xD2C1, matching the class-name suffix.
        Id = 53953;
    }

    public override Pt createNew()
    {
        return new pt_climb_tower_sweep_d2c1();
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
