/*
 * The stamina purchases made today.
 */
using st.net.NetBase;

public class pt_stamina_time_d412 : Pt
{
    public uint stamina_data;

    public pt_stamina_time_d412()
    {
        // Id is 0xD412, the hex suffix of the class name, and every message type in these files
        // follows that pattern.
        Id = 54290;
    }

    public override Pt createNew()
    {
        return new pt_stamina_time_d412();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        stamina_data = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // Mirrors fromBinary, so this single field is the whole payload.
        writer.write_int(stamina_data);
        return writer.data;
    }
}
