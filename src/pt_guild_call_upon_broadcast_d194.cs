/*
 * A guild team dungeon is calling members.
 */
using st.net.NetBase;

/// <summary>
/// Message whose whole body is one uint, call_upon_id.
/// </summary>
public class pt_guild_call_upon_broadcast_d194 : Pt
{
    public uint call_upon_id;

    public pt_guild_call_upon_broadcast_d194()
    {
        // 53652 is 0xD194, as in the class name.
        Id = 53652;
    }

    public override Pt createNew()
    {
        return new pt_guild_call_upon_broadcast_d194();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // This is the only field read, and toBinary writes only this field back.
        call_upon_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(call_upon_id);
        return writer.data;
    }
}
