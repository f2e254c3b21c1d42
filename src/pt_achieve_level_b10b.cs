/*
 * The main player's achievement level.
 */
using st.net.NetBase;

public class pt_achieve_level_b10b : Pt
{
    public uint level = 0;

    public pt_achieve_level_b10b()
    {
        // 45323 is 0xB10B, the suffix in the class name.
        Id = 45323;
    }

    public override Pt createNew()
    {
        return new pt_achieve_level_b10b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        level = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // write_int is paired with Read_uint in fromBinary, so encoding and decoding use one
        // layout for level.
        writer.write_int(level);
        return writer.data;
    }

}
