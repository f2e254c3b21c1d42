/*
 * A first-recharge gift tier was claimed.
 */
using st.net.NetBase;

/// <summary>
/// Carries the claimed gift tier's id as one uint, read and written in a single slot.
/// </summary>
public class pt_first_extend_recharge_d151 : Pt
{
    public uint recharge_succeed_id;

    public pt_first_extend_recharge_d151()
    {
        // 53585 is 0xD151, matching the suffix in the class name.
        Id = 53585;
    }

    public override Pt createNew()
    {
        return new pt_first_extend_recharge_d151();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        recharge_succeed_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(recharge_succeed_id);
        return writer.data;
    }
}
