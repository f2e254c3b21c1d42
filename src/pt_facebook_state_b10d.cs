/*
 * Whether the share button is open (1).
 */
using st.net.NetBase;

/// <summary>
/// Holds one uint flag for the share button and moves it through bytes as a single value.
/// </summary>
public class pt_facebook_state_b10d : Pt
{
    public uint state = 0;

    public pt_facebook_state_b10d()
    {
        // 45325 is 0xB10D, the class-name suffix.
        Id = 45325;
    }

    public override Pt createNew()
    {
        return new pt_facebook_state_b10d();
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
