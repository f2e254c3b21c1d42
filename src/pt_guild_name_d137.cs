/*
 * The name of the guild the player belongs to.
 */
using st.net.NetBase;

/// <summary>
/// Message whose body is one string, guild_name.
/// </summary>
public class pt_guild_name_d137 : Pt
{
    public string guild_name;

    public pt_guild_name_d137()
    {
        // 53559 is 0xD137, as in the class name.
        Id = 53559;
    }

    public override Pt createNew()
    {
        return new pt_guild_name_d137();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // This single string is the whole body, read with Read_str just as toBinary writes it with
        // write_str.
        guild_name = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(guild_name);
        return writer.data;
    }
}
