/*
 * Time offline (seconds) and the experience it earned.
 */
using st.net.NetBase;

/// <summary>
/// Two signed ints make the body, time first and then experience. Read_int and write_int keep them
/// signed in both directions.
/// </summary>
public class pt_off_line_exp_d158 : Pt
{
    /// <summary>
    /// Defaults to 0 until fromBinary fills it.
    /// </summary>
    public int off_line_time = 0;
    public int off_line_exp = 0;

    public pt_off_line_exp_d158()
    {
        // 53592 is 0xD158.
        Id = 53592;
    }

    public override Pt createNew()
    {
        return new pt_off_line_exp_d158();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        off_line_time = reader.Read_int();
        off_line_exp = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(off_line_time);
        writer.write_int(off_line_exp);
        return writer.data;
    }
}
