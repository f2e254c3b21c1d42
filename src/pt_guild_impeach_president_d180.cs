/*
 * Votes to impeach the chairman; DelateActionEnum.DEFAULTVOTES when no vote runs.
 */
using st.net.NetBase;

/// <summary>
/// Message whose whole body is a single uint, guild_impeach_president_poll.
/// </summary>
public class pt_guild_impeach_president_d180 : Pt
{
    public uint guild_impeach_president_poll;

    public pt_guild_impeach_president_d180()
    {
        // 53632 is 0xD180, the class name's suffix.
        Id = 53632;
    }

    public override Pt createNew()
    {
        return new pt_guild_impeach_president_d180();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The value is read as unsigned, so it is never negative here.
        guild_impeach_president_poll = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(guild_impeach_president_poll);
        return writer.data;
    }
}
