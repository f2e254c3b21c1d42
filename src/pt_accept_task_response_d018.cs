/*
 * A task the player has just taken.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_accept_task_response_d018 : Pt
{
    public List<task_list_info> tasks = new List<task_list_info>();

    public pt_accept_task_response_d018()
    {
        // 53272 is 0xD018, the suffix in the class name.
        Id = 53272;
    }

    public override Pt createNew()
    {
        return new pt_accept_task_response_d018();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The list comes as a ushort count followed by that many task_list_info records, and
            // each record reads itself from the shared reader.
            ushort num = reader.Read_ushort();
            // A new list is made here, so decoding into the same object again does not add to the
            // earlier tasks.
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
            // The count is sent as a ushort, so 65536 tasks would wrap to 0, and the loop then
            // writes only num records.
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
