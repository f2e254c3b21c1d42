/*
 * The festival-login event: its time window, the days logged in and the day gifts
 * (gift_des.type is the day).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Three uint header fields come first, then a ushort count and that many gift_des entries. Each
/// entry reads or writes itself through this packet's reader or writer, so its bytes sit inline
/// right after the count.
/// </summary>
public class pt_loginact_info_d30c : Pt
{
    public uint startTime;
    public uint endTime;
    public uint login_days;
    /// <summary>
    /// Defaults to an empty list, so toBinary on a fresh packet writes a count of 0.
    /// </summary>
    public List<gift_des> gifts = new List<gift_des>();

    public pt_loginact_info_d30c()
    {
        // 54028 is 0xD30C.
        Id = 54028;
    }

    public override Pt createNew()
    {
        return new pt_loginact_info_d30c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        login_days = reader.Read_uint();
        {
            // The count follows login_days. With 0 the loop is skipped and gifts ends empty.
            ushort num = reader.Read_ushort();
            // A new list replaces the old one, so a reused packet drops gifts from an earlier
            // message.
            gifts = new List<gift_des>();
            for (int index = 0; index < num; index++)
            {
                gift_des item = new gift_des();
                item.fromBinary(reader);
                gifts.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(login_days);
        {
            // The ushort count holds at most 65535 gifts, and the loop writes exactly num entries.
            ushort num = (ushort)gifts.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                gifts[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
