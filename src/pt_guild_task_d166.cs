/*
 * The guild tasks of today: resets used, round, stars and the ten-round reward state.
 */
using st.net.NetBase;

/// <summary>
/// Flat message of four uints in a fixed order. fromBinary and toBinary must list them identically,
/// or the later fields shift.
/// </summary>
public class pt_guild_task_d166 : Pt
{
    public uint guild_task_reset_num;
    public uint guild_task_loop;
    public uint guild_task_star;
    public uint guild_task_rewards_state;

    public pt_guild_task_d166()
    {
        // 53606 is 0xD166, as in the class name.
        Id = 53606;
    }

    public override Pt createNew()
    {
        return new pt_guild_task_d166();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Fields are read in declaration order, so adding a field means adding it at the same
        // place in toBinary.
        guild_task_reset_num = reader.Read_uint();
        guild_task_loop = reader.Read_uint();
        guild_task_star = reader.Read_uint();
        guild_task_rewards_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // These are the same four writes, in the same order as the reads.
        writer.write_int(guild_task_reset_num);
        writer.write_int(guild_task_loop);
        writer.write_int(guild_task_star);
        writer.write_int(guild_task_rewards_state);
        return writer.data;
    }
}
