/*
 * Asks to take a step of a task.
 */
using st.net.NetBase;

public class pt_accept_task_d015 : Pt
{
    public uint taskid;
    public uint taskstep;

    public pt_accept_task_d015()
    {
        // 53269 is 0xD015, the suffix in the class name.
        Id = 53269;
    }

    public override Pt createNew()
    {
        return new pt_accept_task_d015();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        taskid = reader.Read_uint();
        taskstep = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // The fields go out in the order fromBinary reads them, taskid then taskstep, and both
        // sides must keep that order.
        writer.write_int(taskid);
        writer.write_int(taskstep);
        return writer.data;
    }
}
