/*
 * The ranked arena of the player: rank, score, games, reward time, best score and first reward.
 */
using st.net.NetBase;

/// <summary>
/// Eight signed ints in a fixed order, with no count or list.
/// </summary>
public class pt_sky_ladder_info_d266 : Pt
{
    public int rank;
    public int score;
    public int total;
    public int win;
    public int lose;
    public int reward_time;
    public int max_score;
    public int first_reward;

    public pt_sky_ladder_info_d266()
    {
        // 53862 is hexadecimal D266; the arena reward and result messages take the next two ids.
        Id = 53862;
    }

    public override Pt createNew()
    {
        return new pt_sky_ladder_info_d266();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The reads follow the field order from rank through first_reward, and toBinary writes
        // them in that same order, so a new field must be added at the same place in both.
        rank = reader.Read_int();
        score = reader.Read_int();
        total = reader.Read_int();
        win = reader.Read_int();
        lose = reader.Read_int();
        reward_time = reader.Read_int();
        max_score = reader.Read_int();
        first_reward = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(rank);
        writer.write_int(score);
        writer.write_int(total);
        writer.write_int(win);
        writer.write_int(lose);
        writer.write_int(reward_time);
        writer.write_int(max_score);
        writer.write_int(first_reward);
        return writer.data;
    }
}
