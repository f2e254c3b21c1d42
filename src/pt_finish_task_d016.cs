/*
 * Encodes a finished task as two uint fields, taskid then taskstep, with no list, and decodes them
 * in the same order.
 */
using st.net.NetBase;

public class pt_finish_task_d016 : Pt
{
    public uint taskid = 0;
    public uint taskstep = 0;

    public pt_finish_task_d016()
    {
        Id = 53270;
    }

    public override Pt createNew()
    {
        return new pt_finish_task_d016();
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
        // Written in the order fromBinary reads them, so the pair cannot be reordered in one
        // method alone.
        writer.write_int(taskid);
        writer.write_int(taskstep);
        return writer.data;
    }

}
