/*
 * The waves left in the exp trial.
 */
using st.net.NetBase;

/// <summary>
/// Carries one signed int, the waves left, as a single value in each direction.
/// </summary>
public class pt_crowd_num_d224 : Pt
{
    public int num;

    public pt_crowd_num_d224()
    {
        // 53796 is 0xD224, the class-name suffix.
        Id = 53796;
    }

    public override Pt createNew()
    {
        return new pt_crowd_num_d224();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        num = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(num);
        return writer.data;
    }
}
