/*
 * The player's side won the open-server guild war.
 */
using st.net.NetBase;

/// <summary>
/// The class carries no data: the id is the message. fromBinary reads nothing and toBinary yields
/// an empty writer's bytes.
/// </summary>
public class pt_open_svr_five_day_camp_d24c : Pt
{
    public pt_open_svr_five_day_camp_d24c()
    {
        // 53836 is 0xD24C.
        Id = 53836;
    }

    public override Pt createNew()
    {
        return new pt_open_svr_five_day_camp_d24c();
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
