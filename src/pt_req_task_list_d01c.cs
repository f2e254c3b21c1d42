/*
 * Asks for the task list.
 */
using st.net.NetBase;

/// <summary>
/// Asks for the task list. The packet carries no fields, so toBinary returns an empty writer's data
/// and fromBinary reads nothing after making the reader.
/// </summary>
public class pt_req_task_list_d01c : Pt
{
    public pt_req_task_list_d01c()
    {
        Id = 53276;
    }

    public override Pt createNew()
    {
        return new pt_req_task_list_d01c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        return writer.data;
    }
}
