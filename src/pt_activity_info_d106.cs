/*
 * The daily activities: the times each was done, the reward boxes taken and the activity points.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the daily activity state and turns it to and from bytes. The layout is two ushort-counted
/// lists, first the activity records and then the reward box ids, followed by one uint of points.
/// fromBinary and toBinary walk the fields in the same order, and each activity record reads or
/// writes itself through the shared reader or writer.
/// </summary>
public class pt_activity_info_d106 : Pt
{
    public List<activity_info> activity_info = new List<activity_info>();
    public List<uint> activity_rewards = new List<uint>();
    public uint activity_val;

    public pt_activity_info_d106()
    {
        Id = 53510;
    }

    public override Pt createNew()
    {
        return new pt_activity_info_d106();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list replaces any list already held, so a decode never keeps items from
            // before; a count of 0 leaves the list empty.
            activity_info = new List<activity_info>();
            for (int index = 0; index < num; index++)
            {
                activity_info item = new activity_info();
                item.fromBinary(reader);
                activity_info.Add(item);
            }
        }
        {
            ushort num = reader.Read_ushort();
            activity_rewards = new List<uint>();
            for (int index = 0; index < num; index++)
            {
                activity_rewards.Add(reader.Read_uint());
            }
        }
        activity_val = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count is cast to ushort and the loop runs to that cast value, so the count
            // written always matches the number of items written.
            ushort num = (ushort)activity_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                activity_info[index].toBinary(writer);
            }
        }
        {
            ushort num = (ushort)activity_rewards.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                writer.write_int(activity_rewards[index]);
            }
        }
        writer.write_int(activity_val);
        return writer.data;
    }
}
