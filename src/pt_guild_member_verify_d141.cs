/*
 * Someone asks to join the guild; no body.
 */
using st.net.NetBase;

/// <summary>
/// Carries no fields: fromBinary reads nothing, and toBinary writes nothing into its new writer.
/// </summary>
public class pt_guild_member_verify_d141 : Pt
{
    public pt_guild_member_verify_d141()
    {
        // 53569 is 0xD141, the class name's suffix.
        Id = 53569;
    }

    public override Pt createNew()
    {
        return new pt_guild_member_verify_d141();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        return writer.data;
    }
}
