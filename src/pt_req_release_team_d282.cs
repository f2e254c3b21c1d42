/*
 * Advertises the player's team, with the least level and force and the most members that may join.
 */
using st.net.NetBase;

public class pt_req_release_team_d282 : Pt
{
    public uint lev_limit;
    public uint gs_limit;
    public uint num_limit;

    public pt_req_release_team_d282()
    {
        Id = 53890;
    }

    public override Pt createNew()
    {
        return new pt_req_release_team_d282();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        lev_limit = reader.Read_uint();
        gs_limit = reader.Read_uint();
        num_limit = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(lev_limit);
        writer.write_int(gs_limit);
        writer.write_int(num_limit);
        return writer.data;
    }
}
