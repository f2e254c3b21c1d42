/*
 * The player's friends.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_friends_list_d290 : Pt
{
    public List<friends_info> friends_info = new List<friends_info>();

    public pt_friends_list_d290()
    {
        Id = 53904;
    }

    public override Pt createNew()
    {
        return new pt_friends_list_d290();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            friends_info = new List<friends_info>();
            for (int index = 0; index < num; index++)
            {
                friends_info item = new friends_info();
                item.fromBinary(reader);
                friends_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)friends_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                friends_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
