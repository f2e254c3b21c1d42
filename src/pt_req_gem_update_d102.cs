/*
 * Asks to feed, open or raise a gem: the gem, the item used and the kind of request.
 */
using st.net.NetBase;

public class pt_req_gem_update_d102 : Pt
{
    public int gem_id = 0;
    public int item_id = 0;
    public int state = 0;

    public pt_req_gem_update_d102()
    {
        Id = 53506;
    }

    public override Pt createNew()
    {
        return new pt_req_gem_update_d102();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        gem_id = reader.Read_int();
        item_id = reader.Read_int();
        state = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(gem_id);
        writer.write_int(item_id);
        writer.write_int(state);
        return writer.data;
    }
}
