/*
 * The public information of my guild; guild_id 0 means none. apply_state 1: applicants join
 * without approval.
 */
using st.net.NetBase;

/// <summary>
/// Flat message of eleven fields. fromBinary and toBinary list them in one fixed order, and only
/// that order tells the fields apart on the wire.
/// </summary>
public class pt_guild_commonality_d114 : Pt
{
    public uint guild_id;
    public string guild_name;
    public string chairman_name;
    public uint guild_lev;
    public uint guild_rank;
    public uint guild_exp;
    public uint guild_res;
    public uint member_num;
    public string notice;
    public uint donate_times;
    public uint apply_state;

    public pt_guild_commonality_d114()
    {
        // 53524 is 0xD114, the class name's suffix.
        Id = 53524;
    }

    public override Pt createNew()
    {
        return new pt_guild_commonality_d114();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The layout is one uint, two strings, five uints, the notice string, then two uints.
        // Moving a line here without moving the matching line in toBinary shifts every later
        // field.
        guild_id = reader.Read_uint();
        guild_name = reader.Read_str();
        chairman_name = reader.Read_str();
        guild_lev = reader.Read_uint();
        guild_rank = reader.Read_uint();
        guild_exp = reader.Read_uint();
        guild_res = reader.Read_uint();
        member_num = reader.Read_uint();
        notice = reader.Read_str();
        donate_times = reader.Read_uint();
        apply_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Mirrors fromBinary field for field, so a new field must be added at the same position in
        // both methods.
        writer.write_int(guild_id);
        writer.write_str(guild_name);
        writer.write_str(chairman_name);
        writer.write_int(guild_lev);
        writer.write_int(guild_rank);
        writer.write_int(guild_exp);
        writer.write_int(guild_res);
        writer.write_int(member_num);
        writer.write_str(notice);
        writer.write_int(donate_times);
        writer.write_int(apply_state);
        return writer.data;
    }
}
