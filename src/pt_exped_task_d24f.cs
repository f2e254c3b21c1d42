/*
 * Carries expedition task data as two uint fields, count and reflush_times, followed by a
 * ushort-counted list of id_list entries in datas.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_exped_task_d24f : Pt
{
    /// <summary>
    /// This count field is separate from the ushort that prefixes datas; nothing in this class
    /// keeps the two equal.
    /// </summary>
    public uint count = 0;
    public uint reflush_times = 0;
    public List<id_list> datas = new List<id_list>();

    public pt_exped_task_d24f()
    {
        Id = 53839;
    }

    public override Pt createNew()
    {
        return new pt_exped_task_d24f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        count = reader.Read_uint();
        reflush_times = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            datas = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(count);
        writer.write_int(reflush_times);
        {
            // The list length written here is the one fromBinary uses to bound its loop,
            // independent of the count field written above.
            ushort num = (ushort)datas.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                id_list item = datas[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
