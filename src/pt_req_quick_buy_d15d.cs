/*
 * Asks to buy an item at once.
 */
using st.net.NetBase;

/// <summary>
/// Asks to buy at once with three unsigned fields: the quick buy id, the item and the number
/// wanted, in that order in both methods. The fields carry no names on the wire, so changing the
/// order here breaks the match with the other side.
/// </summary>
public class pt_req_quick_buy_d15d : Pt
{
    public uint quick_buy_id;
    public uint quick_buy_item;
    public uint quick_buy_num;

    public pt_req_quick_buy_d15d()
    {
        Id = 53597;
    }

    public override Pt createNew()
    {
        return new pt_req_quick_buy_d15d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        quick_buy_id = reader.Read_uint();
        quick_buy_item = reader.Read_uint();
        quick_buy_num = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(quick_buy_id);
        writer.write_int(quick_buy_item);
        writer.write_int(quick_buy_num);
        return writer.data;
    }
}
