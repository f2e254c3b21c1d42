/*
 * Asks for a ranking list (action: the RankingDataType asked for).
 */
using st.net.NetBase;

/// <summary>
/// Asks for one ranking list, named by the unsigned action field. It is the body's only field, so
/// the whole message is that one value.
/// </summary>
public class pt_req_rank_list_d1b8 : Pt
{
    public uint action = 0;

    public pt_req_rank_list_d1b8()
    {
        Id = 53688;
    }

    public override Pt createNew()
    {
        return new pt_req_rank_list_d1b8();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        action = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(action);
        return writer.data;
    }
}
