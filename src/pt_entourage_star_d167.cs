/*
 * Encodes a single entourage star change as a ulong uid followed by a uint star, with no count or
 * list.
 */
using st.net.NetBase;

public class pt_entourage_star_d167 : Pt
{
    public ulong uid = 0;
    public uint star = 0;

    public pt_entourage_star_d167()
    {
        Id = 53607;
    }

    public override Pt createNew()
    {
        return new pt_entourage_star_d167();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        star = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Written in the same order fromBinary reads them; swapping the two lines would misplace
        // both values.
        writer.write_long(uid);
        writer.write_int(star);
        return writer.data;
    }

}
