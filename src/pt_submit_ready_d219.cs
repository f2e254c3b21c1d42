/*
 * A matched player is ready.
 */
using st.net.NetBase;

public class pt_submit_ready_d219 : Pt
{
    public string name;

    public pt_submit_ready_d219()
    {
        // Id is 0xD219, the class name suffix.
        Id = 53785;
    }

    public override Pt createNew()
    {
        return new pt_submit_ready_d219();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The payload is just this string; name stays null, not empty, until fromBinary sets it.
        name = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(name);
        return writer.data;
    }
}
