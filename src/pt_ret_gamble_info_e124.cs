/*
 * The card-turning times of the player.
 */
using st.net.NetBase;

/// <summary>
/// Holds the player's card-turning times as one signed int. It is the only field, read and written
/// in the same place.
/// </summary>
public class pt_ret_gamble_info_e124 : Pt
{
    public int times;

    public pt_ret_gamble_info_e124()
    {
        Id = 57636;
    }

    public override Pt createNew()
    {
        return new pt_ret_gamble_info_e124();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        times = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(times);
        return writer.data;
    }
}
