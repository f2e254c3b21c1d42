/*
 * A recharge rebate step was claimed.
 */
using st.net.NetBase;

public class pt_update_charge_active_e11d : Pt
{
    public int sort;
    public int reward;

    public pt_update_charge_active_e11d()
    {
        // Id is 0xE11D, the class name suffix.
        Id = 57629;
    }

    public override Pt createNew()
    {
        return new pt_update_charge_active_e11d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Unlike most messages here, both fields are signed: they are read with Read_int and
        // stored as int.
        sort = reader.Read_int();
        reward = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Written in the same order as read: sort, then reward.
        writer.write_int(sort);
        writer.write_int(reward);
        return writer.data;
    }
}
