/*
 * Revives bought today (each raises the price of the next).
 */
using st.net.NetBase;

/// <summary>
/// Holds how many revives were bought today as one signed int. It is the single field of the body,
/// so both methods read or write just that value.
/// </summary>
public class pt_reborn_times_d1a0 : Pt
{
    public int reborn_times = 0;

    public pt_reborn_times_d1a0()
    {
        Id = 53664;
    }

    public override Pt createNew()
    {
        return new pt_reborn_times_d1a0();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        reborn_times = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(reborn_times);
        return writer.data;
    }
}
