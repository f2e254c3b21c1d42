/*
 * A task of the player: its id and step, its state and the progress of each of its conditions.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// Three fixed values are followed by a variable list of progress numbers, one uint each, with
    /// a ushort count in front.
    /// </summary>
    public class task_list_info
    {
        public uint taskid;
        public uint taskstep;
        public uint state;
        public List<uint> progress = new List<uint>();

        public void fromBinary(ByteReader reader)
        {
            taskid = reader.Read_uint();
            taskstep = reader.Read_uint();
            state = reader.Read_uint();
            {
                // A count of 0 leaves progress empty; the list is replaced, so a reused instance
                // keeps no progress from before.
                ushort num = reader.Read_ushort();
                progress = new List<uint>();
                for (int index = 0; index < num; index++)
                {
                    progress.Add(reader.Read_uint());
                }
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(taskid);
            writer.write_int(taskstep);
            writer.write_int(state);
            {
                // The count is written before the values, so a reader knows how many uints follow:
                // progress [3, 0] writes 2, then 3, then 0.
                ushort num = (ushort)progress.Count;
                writer.write_short(num);
                for (int index = 0; index < num; index++)
                {
                    writer.write_int(progress[index]);
                }
            }
        }
    }
}
