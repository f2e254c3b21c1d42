/*
 * An invitation to join a guild: who invites and to which guild.
 */
using st.net.NetBase;

/// <summary>
/// Message of two strings, usr_name then guild_name.
/// </summary>
public class pt_invite_join_guild_d119 : Pt
{
    public string usr_name;
    public string guild_name;

    public pt_invite_join_guild_d119()
    {
        // 53529 is 0xD119, matching the class name.
        Id = 53529;
    }

    public override Pt createNew()
    {
        return new pt_invite_join_guild_d119();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The strings are read in the order toBinary writes them; swapping these two lines would
        // swap the names.
        usr_name = reader.Read_str();
        guild_name = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(usr_name);
        writer.write_str(guild_name);
        return writer.data;
    }
}
