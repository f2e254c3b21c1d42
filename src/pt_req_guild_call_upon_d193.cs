/*
 * Calls guild members to a team dungeon, with the least level, force and post to join.
 */
using st.net.NetBase;

/// <summary>
/// Calls guild members to a team dungeon with four unsigned fields: the call id, then the least
/// level, force and post needed to join. Both methods use the order call_upon_id, min_lev, min_gs,
/// min_post, and it must stay that way, since nothing on the wire names the fields.
/// </summary>
public class pt_req_guild_call_upon_d193 : Pt
{
    public uint call_upon_id;
    public uint min_lev;
    public uint min_gs;
    public uint min_post;

    public pt_req_guild_call_upon_d193()
    {
        Id = 53651;
    }

    public override Pt createNew()
    {
        return new pt_req_guild_call_upon_d193();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        call_upon_id = reader.Read_uint();
        min_lev = reader.Read_uint();
        min_gs = reader.Read_uint();
        min_post = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(call_upon_id);
        writer.write_int(min_lev);
        writer.write_int(min_gs);
        writer.write_int(min_post);
        return writer.data;
    }
}
