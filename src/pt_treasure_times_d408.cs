/*
 * How often the player opened a treasure chest.
 */
using st.net.NetBase;

public class pt_treasure_times_d408 : Pt
{
    public uint times;

    public pt_treasure_times_d408()
    {
        // Id is 0xD408, the class name suffix.
        Id = 54280;
    }

    public override Pt createNew()
    {
        // Gives a blank instance with Id already set by the constructor.
        return new pt_treasure_times_d408();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // This single number is the entire payload, and toBinary writes back only this field.
        times = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(times);
        return writer.data;
    }
}
