/*
 * The player's escorts: whether one is under way (1), the escort task that can be taken, and each escort activity.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries the escort state, the task id that can be taken and a count-prefixed list of dart_des
/// entries. Both methods handle the two uints first, then the list, with each entry serializing
/// itself through the shared reader or writer.
/// </summary>
public class pt_dart_info_b10c : Pt
{
    public uint state = 0;
    public uint task_id = 0;
    public List<dart_des> dart_list = new List<dart_des>();

    public pt_dart_info_b10c()
    {
        Id = 45324;
    }

    public override Pt createNew()
    {
        return new pt_dart_info_b10c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        state = reader.Read_uint();
        task_id = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Replaced on each decode, so entries from an earlier buffer are not kept.
            dart_list = new List<dart_des>();
            for (int index = 0; index < num; index++)
            {
                dart_des item = new dart_des();
                item.fromBinary(reader);
                dart_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(state);
        writer.write_int(task_id);
        {
            ushort num = (ushort)dart_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                // Taking the entry into a local changes nothing; it is written just as in the
                // other list loops.
                dart_des item = dart_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
