/*
 * The red packet sent last: who (uid 0 = none), profession, packets left and diamonds sent.
 */
using st.net.NetBase;

/// <summary>
/// A flat layout: ulong uid, string name, then three uints, with the name between the id and the
/// numbers.
/// </summary>
public class pt_send_red_packet_info_d196 : Pt
{
    public ulong uid;
    /// <summary>
    /// The name is read with Read_str and written with write_str, so the three uints start after
    /// the name's bytes.
    /// </summary>
    public string name;
    public uint prof;
    public uint balance;
    public uint sendnumber;

    public pt_send_red_packet_info_d196()
    {
        // 53654 is hexadecimal D196, the class name's suffix.
        Id = 53654;
    }

    public override Pt createNew()
    {
        return new pt_send_red_packet_info_d196();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        name = reader.Read_str();
        prof = reader.Read_uint();
        balance = reader.Read_uint();
        sendnumber = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_str(name);
        writer.write_int(prof);
        writer.write_int(balance);
        writer.write_int(sendnumber);
        return writer.data;
    }
}
