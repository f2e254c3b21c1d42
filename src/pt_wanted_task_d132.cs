/*
 * The bounty tasks of today: resets used, round, stars and the ten-round reward state.
 */
using st.net.NetBase;

public class pt_wanted_task_d132 : Pt
{
    public uint wanted_reset_num;
    public uint wanted_task_loop;
    public uint wanted_task_star;
    public uint wanted_rewards_state;

    public pt_wanted_task_d132()
    {
        // Id is 0xD132, the class name suffix.
        Id = 53554;
    }

    public override Pt createNew()
    {
        return new pt_wanted_task_d132();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Four unsigned numbers come in a fixed order: wanted_reset_num, wanted_task_loop,
        // wanted_task_star, wanted_rewards_state. toBinary writes the same order, and a swap on
        // either side would mislabel every value.
        wanted_reset_num = reader.Read_uint();
        wanted_task_loop = reader.Read_uint();
        wanted_task_star = reader.Read_uint();
        wanted_rewards_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // No range check is made, so any value read is written back unchanged.
        writer.write_int(wanted_reset_num);
        writer.write_int(wanted_task_loop);
        writer.write_int(wanted_task_star);
        writer.write_int(wanted_rewards_state);
        return writer.data;
    }
}
