/*
 * The battlefield's report to the main player: its current kill streak, the battlefield's kind
 * (BattleReport), the scores of camps two and three (signed), and the player's
 * kills, points, capture speed and kill rank.
 */
using st.net.NetBase;

public class pt_battle_report_d2b1 : Pt
{
    public uint continue_kill = 0;
    public uint sort = 0;
    public int camp_two = 0;
    public int camp_three = 0;
    public uint kill_player = 0;
    public uint player_point = 0;
    public uint speed = 0;
    public uint kill_rank = 0;

    public pt_battle_report_d2b1()
    {
        Id = 53937;
    }

    public override Pt createNew()
    {
        return new pt_battle_report_d2b1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        continue_kill = reader.Read_uint();
        sort = reader.Read_uint();
        camp_two = reader.Read_int();
        camp_three = reader.Read_int();
        kill_player = reader.Read_uint();
        player_point = reader.Read_uint();
        speed = reader.Read_uint();
        kill_rank = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(continue_kill);
        writer.write_int(sort);
        writer.write_int(camp_two);
        writer.write_int(camp_three);
        writer.write_int(kill_player);
        writer.write_int(player_point);
        writer.write_int(speed);
        writer.write_int(kill_rank);
        return writer.data;
    }
}
