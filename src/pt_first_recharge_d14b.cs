/*
 * First recharge: how often the player recharged, the gift tier reached and its claim state
 * (0 none, 1 one claimed, 2 all).
 */
using st.net.NetBase;

public class pt_first_recharge_d14b : Pt
{
    public int recharge_time;
    public int recharge_draw_id;
    public int recharge_draw_state;

    public pt_first_recharge_d14b()
    {
        Id = 53579;
    }

    public override Pt createNew()
    {
        return new pt_first_recharge_d14b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        recharge_time = reader.Read_int();
        recharge_draw_id = reader.Read_int();
        recharge_draw_state = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(recharge_time);
        writer.write_int(recharge_draw_id);
        writer.write_int(recharge_draw_state);
        return writer.data;
    }
}
