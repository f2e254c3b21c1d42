/*
 * The line the main player is on.
 */
using st.net.NetBase;

/// <summary>
/// The body is a single value, line; fromBinary reads it and toBinary writes it, so the two layouts
/// match.
/// </summary>
public class pt_line_info_b10e : Pt
{
    public uint line = 0;

    public pt_line_info_b10e()
    {
        // 45326 is 0xB10E, the hex suffix in the class name.
        Id = 45326;
    }

    public override Pt createNew()
    {
        return new pt_line_info_b10e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Nothing is read after line; any further bytes in binary are ignored.
        line = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(line);
        return writer.data;
    }

}
