/*
 * The camp tasks of today: round, stars and the ten-round reward state.
 */
using st.net.NetBase;

/// <summary>
/// Carries three uints, the camp task round, its stars and the ten-round reward state, read and
/// written in that order by both methods, so reordering one side alone would mix them up.
/// </summary>
public class pt_camp_task_d135 : Pt
{
    public uint camp_task_loop;
    public uint camp_task_star;
    public uint camp_rewards_state;

    public pt_camp_task_d135()
    {
        // 53557 is 0xD135, the code in the class name.
        Id = 53557;
    }

    public override Pt createNew()
    {
        return new pt_camp_task_d135();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        camp_task_loop = reader.Read_uint();
        camp_task_star = reader.Read_uint();
        camp_rewards_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(camp_task_loop);
        writer.write_int(camp_task_star);
        writer.write_int(camp_rewards_state);
        return writer.data;
    }
}
