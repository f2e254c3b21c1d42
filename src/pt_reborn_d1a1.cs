/*
 * The main player revived, and how (RebornType).
 */
using st.net.NetBase;

/// <summary>
/// Reports that the main player revived, giving the kind of revival as one signed int. It is the
/// packet's only field, read and written in the same place.
/// </summary>
public class pt_reborn_d1a1 : Pt
{
    public int reborn_type = 0;

    public pt_reborn_d1a1()
    {
        Id = 53665;
    }

    public override Pt createNew()
    {
        return new pt_reborn_d1a1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        reborn_type = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(reborn_type);
        return writer.data;
    }
}
