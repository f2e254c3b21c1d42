/*
 * Asks the server for an action given by its code alone.
 */
using st.net.NetBase;

public class pt_action_d002 : Pt
{
    public long action; // callers set it from int, ushort and uint codes; it goes on the wire as an int
    public uint seq;

    public pt_action_d002()
    {
        Id = 53250;
    }

    public override Pt createNew()
    {
        return new pt_action_d002();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        action = reader.Read_int();
        seq = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int((int)action);
        writer.write_int(seq);
        return writer.data;
    }
}
