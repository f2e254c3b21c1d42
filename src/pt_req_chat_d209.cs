/*
 * Sends a chat message on a channel (ChatInfo.Type), to rec_name for private chat.
 */
using st.net.NetBase;

/// <summary>
/// Sends a chat line: the receiver's name, the channel number and the text, as a string, an
/// unsigned value and a string in that order. rec_name is written for every channel, so a message
/// that is not private still carries that field.
/// </summary>
public class pt_req_chat_d209 : Pt
{
    public string rec_name;
    public uint chanle;
    public string content;

    public pt_req_chat_d209()
    {
        Id = 53769;
    }

    public override Pt createNew()
    {
        return new pt_req_chat_d209();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        rec_name = reader.Read_str();
        chanle = reader.Read_uint();
        content = reader.Read_str();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_str(rec_name);
        writer.write_int(chanle);
        writer.write_str(content);
        return writer.data;
    }
}
