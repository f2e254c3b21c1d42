/*
 * How many of the player's mails are not read yet.
 */
using st.net.NetBase;

/// <summary>
/// The whole body is one uint, num, read and written in both directions.
/// </summary>
public class pt_mail_not_read_d2a0 : Pt
{
    public uint num;

    public pt_mail_not_read_d2a0()
    {
        // 53920 is 0xD2A0, the suffix in the class name.
        Id = 53920;
    }

    public override Pt createNew()
    {
        return new pt_mail_not_read_d2a0();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // num stays 0 until this read replaces it.
        num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(num);
        return writer.data;
    }
}
