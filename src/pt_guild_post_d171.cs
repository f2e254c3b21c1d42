/*
 * My post in the guild (GuildMemPosition).
 */
using st.net.NetBase;

/// <summary>
/// Message whose body is one uint, post_id.
/// </summary>
public class pt_guild_post_d171 : Pt
{
    public uint post_id;

    public pt_guild_post_d171()
    {
        // 53617 is 0xD171, as in the class name's suffix.
        Id = 53617;
    }

    public override Pt createNew()
    {
        return new pt_guild_post_d171();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The value is read as unsigned and written back with write_int; it is the single field in
        // each direction.
        post_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(post_id);
        return writer.data;
    }
}
