/*
 * The guild notice.
 */
using st.net.NetBase;

/// <summary>
/// Message carrying one string, kept in the field data.
/// </summary>
public class pt_guild_notice_d138 : Pt
{
    public string data;

    public pt_guild_notice_d138()
    {
        // 53560 is 0xD138, matching the class name.
        Id = 53560;
    }

    public override Pt createNew()
    {
        return new pt_guild_notice_d138();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // This is the only field; toBinary writes it back with write_str.
        data = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(data);
        return writer.data;
    }
}
