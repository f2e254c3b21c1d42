/*
 * The free runs left of each trial and the trial dungeons.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Two count-prefixed lists, trials first and then copys, read and written in that order.
/// </summary>
public class pt_ret_trials_info_e115 : Pt
{
    public List<trial_nums> trials = new List<trial_nums>();
    /// <summary>
    /// Entries of the int32x4 type, each decoded by its own fromBinary from the shared reader.
    /// </summary>
    public List<int32x4> copys = new List<int32x4>();

    public pt_ret_trials_info_e115()
    {
        Id = 57621;
    }

    public override Pt createNew()
    {
        return new pt_ret_trials_info_e115();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The first prefix says how many trial entries follow before the second count.
            ushort num = reader.Read_ushort();
            trials = new List<trial_nums>();
            for (int index = 0; index < num; index++)
            {
                trial_nums item = new trial_nums();
                item.fromBinary(reader);
                trials.Add(item);
            }
        }
        {
            // This is reached only after every trial entry has consumed its bytes. For example, 1
            // trial and 2 copys give 1, one trial, 2, two copys.
            ushort num = reader.Read_ushort();
            copys = new List<int32x4>();
            for (int index = 0; index < num; index++)
            {
                int32x4 item = new int32x4();
                item.fromBinary(reader);
                copys.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)trials.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                trials[index].toBinary(writer);
            }
        }
        {
            // An empty copys list still writes its count of 0, so the reader always finds two
            // prefixes.
            ushort num = (ushort)copys.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                copys[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
