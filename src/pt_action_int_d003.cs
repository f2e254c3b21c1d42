/*
 * Asks the server for an action given by its code and one number.
 */
using st.net.NetBase;

public class pt_action_int_d003 : Pt
{
    public long action; // callers set it from int, ushort and uint codes; it goes on the wire as an int
    public ulong data;
    public uint seq;

    public pt_action_int_d003()
    {
        Id = 53251;
    }

    public override Pt createNew()
    {
        return new pt_action_int_d003();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        action = reader.Read_int();
        data = reader.Read_ulong();
        seq = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int((int)action);
        writer.write_long(data);
        writer.write_int(seq);
        return writer.data;
    }
}
