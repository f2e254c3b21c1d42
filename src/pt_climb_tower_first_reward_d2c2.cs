/*
 * A climbing tower floor's first-pass reward was claimed.
 */
using st.net.NetBase;

/// <summary>
/// Carries one tower id and turns it to and from bytes: fromBinary reads the single uint, and
/// toBinary writes it back in the same slot.
/// </summary>
public class pt_climb_tower_first_reward_d2c2 : Pt
{
    public uint tower_id = 0;

    public pt_climb_tower_first_reward_d2c2()
    {
        // 53954 is 0xD2C2, the suffix in the class name.
        Id = 53954;
    }

    public override Pt createNew()
    {
        return new pt_climb_tower_first_reward_d2c2();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        tower_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(tower_id);
        return writer.data;
    }
}
