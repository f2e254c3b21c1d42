/*
 * A chat message: who sent it (uid 0 = the system), to whom (private chat), the channel
 * (ChatInfo.Type) and its content; a system notice carries its text id first and then its values.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_chat_d208 : Pt
{
    public ulong send_uid;
    public string send_name;
    public string rec_name;
    public uint chanle;
    public List<string> content = new List<string>();

    public pt_chat_d208()
    {
        Id = 53768;
    }

    public override Pt createNew()
    {
        return new pt_chat_d208();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        send_uid = reader.Read_ulong();
        send_name = reader.Read_str();
        rec_name = reader.Read_str();
        chanle = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            content = new List<string>();
            for (int index = 0; index < num; index++)
            {
                content.Add(reader.Read_str());
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(send_uid);
        writer.write_str(send_name);
        writer.write_str(rec_name);
        writer.write_int(chanle);
        {
            ushort num = (ushort)content.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                writer.write_str(content[index]);
            }
        }
        return writer.data;
    }
}
