/*
 * The player's friends, with what became of the friend request it answers (oper_state: the friends
 * window turns to its friends tab for 1, shows message 91 for 2), the praises the player gave today
 * and those they got.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_friends_list_d290 : Pt
{
    public uint oper_state;
    public uint thumb_up_num;
    public uint by_thumb_up_num;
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
        oper_state = reader.Read_uint();
        thumb_up_num = reader.Read_uint();
        by_thumb_up_num = reader.Read_uint();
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
        writer.write_int(oper_state);
        writer.write_int(thumb_up_num);
        writer.write_int(by_thumb_up_num);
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
