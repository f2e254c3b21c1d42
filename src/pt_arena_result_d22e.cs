/*
 * The result of an arena fight, for the player and the one challenged.
 */
using st.net.NetBase;

/// <summary>
/// Carries an arena fight's result: the outcome and rank figures for the player, then profession,
/// level, name and fighting power for the player and again for the challenged one. fromBinary and
/// toBinary list the thirteen fields in the same order, mixing ints and strings, so any added field
/// must go in the same place in both.
/// </summary>
public class pt_arena_result_d22e : Pt
{
    public int result;
    public int curr_rank;
    public int to_rank;
    public int diamond;
    public int up_rank;
    public int prof;
    public int lev;
    public string name;
    public int fighting;
    public int challed_prof;
    public int challed_lev;
    public string challed_name;
    public int challed_fighting;

    public pt_arena_result_d22e()
    {
        // 53806 is 0xD22E, the code in the class name.
        Id = 53806;
    }

    public override Pt createNew()
    {
        return new pt_arena_result_d22e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        result = reader.Read_int();
        curr_rank = reader.Read_int();
        to_rank = reader.Read_int();
        diamond = reader.Read_int();
        up_rank = reader.Read_int();
        prof = reader.Read_int();
        lev = reader.Read_int();
        // The name is read between lev and fighting, so the strings sit mid-message and must keep
        // their place.
        name = reader.Read_str();
        fighting = reader.Read_int();
        challed_prof = reader.Read_int();
        challed_lev = reader.Read_int();
        challed_name = reader.Read_str();
        challed_fighting = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(result);
        writer.write_int(curr_rank);
        writer.write_int(to_rank);
        writer.write_int(diamond);
        writer.write_int(up_rank);
        writer.write_int(prof);
        writer.write_int(lev);
        writer.write_str(name);
        writer.write_int(fighting);
        writer.write_int(challed_prof);
        writer.write_int(challed_lev);
        writer.write_str(challed_name);
        writer.write_int(challed_fighting);
        return writer.data;
    }
}
