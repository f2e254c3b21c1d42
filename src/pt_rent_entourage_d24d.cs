/*
 * The hero the player lends out and its cooldown.
 */
using st.net.NetBase;

/// <summary>
/// Holds two unsigned values, type then time, read and written in that order. The body has nothing
/// else, so a changed order would silently swap them.
/// </summary>
public class pt_rent_entourage_d24d : Pt
{
    public uint type;
    public uint time;

    public pt_rent_entourage_d24d()
    {
        Id = 53837;
    }

    public override Pt createNew()
    {
        return new pt_rent_entourage_d24d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        type = reader.Read_uint();
        time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        writer.write_int(time);
        return writer.data;
    }
}
