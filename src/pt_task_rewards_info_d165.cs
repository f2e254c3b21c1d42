/*
 * The rewards of a step of a task.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_task_rewards_info_d165 : Pt
{
    public uint task_id;
    public uint task_step;
    public List<item_list> rewards = new List<item_list>();

    public pt_task_rewards_info_d165()
    {
        // Id is 0xD165, the class name suffix.
        Id = 53605;
    }

    public override Pt createNew()
    {
        return new pt_task_rewards_info_d165();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Layout is task_id, task_step, then a 16-bit count followed by that many item_list
        // entries; toBinary writes the same sequence.
        task_id = reader.Read_uint();
        task_step = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // A fresh list replaces any rewards from an earlier call, so reusing an instance does
            // not append to old data.
            rewards = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                rewards.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(task_id);
        writer.write_int(task_step);
        {
            // With more than 65,535 rewards the cast wraps: 65,536 becomes 0 and no reward is
            // written.
            ushort num = (ushort)rewards.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                rewards[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
