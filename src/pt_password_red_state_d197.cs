/*
 * The state of the player's password red bag (PasswordRedBagState).
 */
using st.net.NetBase;

/// <summary>
/// One uint, state, is the whole body, read and written unchanged. The value is not checked against
/// any range here.
/// </summary>
public class pt_password_red_state_d197 : Pt
{
    public uint state = 0;

    public pt_password_red_state_d197()
    {
        // 53655 is 0xD197.
        Id = 53655;
    }

    public override Pt createNew()
    {
        return new pt_password_red_state_d197();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(state);
        return writer.data;
    }
}
