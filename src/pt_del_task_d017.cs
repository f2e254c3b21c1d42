/*
 * A task the player gave up.
 */
using st.net.NetBase;

/// <summary>
/// Holds one task id and carries it through bytes as a single uint in each direction.
/// </summary>
public class pt_del_task_d017 : Pt
{
    public uint taskid;

    public pt_del_task_d017()
    {
        // 53271 is 0xD017, matching the class-name suffix.
        Id = 53271;
    }

    public override Pt createNew()
    {
        return new pt_del_task_d017();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        taskid = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(taskid);
        return writer.data;
    }
}
