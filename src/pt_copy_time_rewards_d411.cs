/*
 * The dungeon runs done and the chapter rewards taken.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries a run count and a list of chapter reward ids, laid out as a uint count of runs, then a
/// ushort length, then that many uints.
/// </summary>
public class pt_copy_time_rewards_d411 : Pt
{
    public uint copy_time;
    public List<uint> copy_time_rewards_list = new List<uint>();

    public pt_copy_time_rewards_d411()
    {
        Id = 54289;
    }

    public override Pt createNew()
    {
        return new pt_copy_time_rewards_d411();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        copy_time = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Built fresh on each decode; with a length of 3 the loop reads three uints, for
            // example 1, 2 and 5, in that order.
            copy_time_rewards_list = new List<uint>();
            for (int index = 0; index < num; index++)
            {
                copy_time_rewards_list.Add(reader.Read_uint());
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(copy_time);
        {
            ushort num = (ushort)copy_time_rewards_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                // Each id goes out with write_int, matching the Read_uint in fromBinary, so the
                // list round-trips in order.
                writer.write_int(copy_time_rewards_list[index]);
            }
        }
        return writer.data;
    }
}
