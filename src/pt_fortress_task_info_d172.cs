/*
 * The capital-war task: id, step, stars and round.
 */
using st.net.NetBase;

/// <summary>
/// Carries the capital-war task as four uints (id, step, star and loop) in one fixed order shared
/// by fromBinary and toBinary.
/// </summary>
public class pt_fortress_task_info_d172 : Pt
{
    public uint task_id;
    public uint task_step;
    public uint task_star;
    public uint task_loop;

    public pt_fortress_task_info_d172()
    {
        Id = 53618;
    }

    public override Pt createNew()
    {
        return new pt_fortress_task_info_d172();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The reads follow the write order below, so each value lands in the field at the same
        // position.
        task_id = reader.Read_uint();
        task_step = reader.Read_uint();
        task_star = reader.Read_uint();
        task_loop = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        // A fresh writer on each call means each toBinary result holds only these four values.
        writer = new ByteWriter();
        writer.write_int(task_id);
        writer.write_int(task_step);
        writer.write_int(task_star);
        writer.write_int(task_loop);
        return writer.data;
    }
}
