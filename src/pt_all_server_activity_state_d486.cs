/*
 * The full-server recharge rank event; 0 is none.
 */
using st.net.NetBase;

/// <summary>
/// Carries one uint event id, where 0 means no event, read and written as the only field of the
/// message.
/// </summary>
public class pt_all_server_activity_state_d486 : Pt
{
    public uint activity_id;

    public pt_all_server_activity_state_d486()
    {
        // 54406 is 0xD486, the code in the class name.
        Id = 54406;
    }

    public override Pt createNew()
    {
        return new pt_all_server_activity_state_d486();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        activity_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(activity_id);
        return writer.data;
    }
}
