/*
 * Logs an account in to the game server: account, password and the chosen server id.
 */
using st.net.NetBase;

/// <summary>
/// The body is two strings followed by the server id. fromBinary reads them back in the same order,
/// so reordering either method breaks decoding.
/// </summary>
public class pt_login_a101 : Pt
{
    public string acc_name = string.Empty;
    public string password = string.Empty;
    public uint server_id = 0;

    public pt_login_a101()
    {
        // 41217 is 0xA101, which matches the class name suffix.
        Id = 41217;
    }

    public override Pt createNew()
    {
        return new pt_login_a101();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        acc_name = reader.Read_str();
        password = reader.Read_str();
        server_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(acc_name);
        writer.write_str(password);
        // server_id goes last, after both strings. The reader finds it only once both strings have
        // been consumed.
        writer.write_int(server_id);
        return writer.data;
    }

}
