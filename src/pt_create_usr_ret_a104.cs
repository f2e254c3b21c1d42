/*
 * The id of the character just created.
 */
using st.net.NetBase;

/// <summary>
/// Holds the new character's 64-bit id and moves it through bytes with one ulong read or long
/// write.
/// </summary>
public class pt_create_usr_ret_a104 : Pt
{
    public ulong uid = 0;

    public pt_create_usr_ret_a104()
    {
        Id = 41220;
    }

    public override Pt createNew()
    {
        return new pt_create_usr_ret_a104();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Paired with Read_ulong in fromBinary; the two calls must stay matched for the id to
        // round-trip.
        writer.write_long(uid);
        return writer.data;
    }

}
