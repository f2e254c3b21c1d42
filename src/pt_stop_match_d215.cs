/*
 * A match was stopped: its kind and id.
 */
using st.net.NetBase;

public class pt_stop_match_d215 : Pt
{
    public uint sort;
    public uint id;

    public pt_stop_match_d215()
    {
        // Id is 0xD215, matching the class name suffix; this is the only value that differs from
        // the start message.
        Id = 53781;
    }

    public override Pt createNew()
    {
        return new pt_stop_match_d215();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Same two-field layout as the start message: sort first, then id.
        sort = reader.Read_uint();
        id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        writer.write_int(id);
        return writer.data;
    }
}
