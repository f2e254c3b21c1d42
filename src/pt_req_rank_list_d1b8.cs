/*
 * Asks for a ranking list (type: RankingDataType).
 */
using st.net.NetBase;

public class pt_req_rank_list_d1b8 : Pt
{
    public uint type = 0;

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
        type = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        return writer.data;
    }
}
