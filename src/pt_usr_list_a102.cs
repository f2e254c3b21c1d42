/*
 * The account's characters after login, and the camp the server recommends to a new one.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_list_a102 : Pt
{
    public uint camp = 0;
    public List<create_usr_info> usr_list = new List<create_usr_info>();

    public pt_usr_list_a102()
    {
        // Id is 0xA102, the class name suffix.
        Id = 41218;
    }

    public override Pt createNew()
    {
        return new pt_usr_list_a102();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // camp comes before the character list and is read even when the list is empty.
        camp = reader.Read_uint();
        {
            // A 16-bit count comes first, then that many create_usr_info entries. A count of 0
            // leaves usr_list empty, as for an account with no characters.
            ushort num = reader.Read_ushort();
            usr_list = new List<create_usr_info>();
            for (int index = 0; index < num; index++)
            {
                create_usr_info item = new create_usr_info();
                item.fromBinary(reader);
                usr_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(camp);
        {
            // Count is truncated to 16 bits and the loop follows it, so the written count and the
            // entries always match.
            ushort num = (ushort)usr_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                create_usr_info item = usr_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
