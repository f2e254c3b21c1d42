/*
 * The diamonds in the turning-wheel pool.
 */
using st.net.NetBase;

/// <summary>
/// The whole payload is one signed int, the pool; no count or list follows.
/// </summary>
public class pt_ret_wheel_info_e128 : Pt
{
    public int pool;

    public pt_ret_wheel_info_e128()
    {
        // 57640 is hexadecimal E128, the class name's suffix.
        Id = 57640;
    }

    public override Pt createNew()
    {
        return new pt_ret_wheel_info_e128();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read_int here pairs with write_int in toBinary.
        pool = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(pool);
        return writer.data;
    }
}
