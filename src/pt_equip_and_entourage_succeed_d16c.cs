/*
 * Encodes two uint values, sort then id, with no list or count, so the message body is just these
 * two fields in that order.
 */
using st.net.NetBase;

public class pt_equip_and_entourage_succeed_d16c : Pt
{
    public uint sort = 0;
    public uint id = 0;

    public pt_equip_and_entourage_succeed_d16c()
    {
        Id = 53612;
    }

    public override Pt createNew()
    {
        return new pt_equip_and_entourage_succeed_d16c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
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
