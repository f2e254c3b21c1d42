/*
 * The country war's state (0 preparing, 1 fighting) and the seconds left in it.
 */
using st.net.NetBase;

/// <summary>
/// Holds the war state and the seconds left as two uints, read and written in that order.
/// </summary>
public class pt_country_war_time_b10a : Pt
{
    public uint state = 0;
    public uint time = 0;

    public pt_country_war_time_b10a()
    {
        Id = 45322;
    }

    public override Pt createNew()
    {
        return new pt_country_war_time_b10a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // state must come first; changing the order here or in toBinary would swap the two values.
        state = reader.Read_uint();
        time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(state);
        writer.write_int(time);
        return writer.data;
    }

}
