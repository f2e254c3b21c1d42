/*
 * The tasks of the player.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_task_list_d013 : Pt
{
    public List<task_list_info> tasks = new List<task_list_info>();

    public pt_task_list_d013()
    {
        // Id is 0xD013, the class name suffix.
        Id = 53267;
    }

    public override Pt createNew()
    {
        return new pt_task_list_d013();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // A 16-bit count comes first, then that many entries, each decoded by task_list_info
            // from the same reader; a count of 0 yields an empty list.
            ushort num = reader.Read_ushort();
            tasks = new List<task_list_info>();
            for (int index = 0; index < num; index++)
            {
                task_list_info item = new task_list_info();
                item.fromBinary(reader);
                tasks.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Count is cut to 16 bits and the loop follows the cut value, so the count written
            // always matches the entries written.
            ushort num = (ushort)tasks.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                tasks[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
