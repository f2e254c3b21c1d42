/*
 * Holds the expedition_list records of one message and converts them to and from bytes. fromBinary
 * reads a ushort count and then that many records, each decoding itself from the shared reader.
 * toBinary writes the count and the records back in the same order, so the two methods must stay
 * mirror images.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_doing_exped_task_d24e : Pt
{
    public List<expedition_list> datas = new List<expedition_list>();

    public pt_doing_exped_task_d24e()
    {
        Id = 53838;
    }

    public override Pt createNew()
    {
        return new pt_doing_exped_task_d24e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced rather than appended to, so decoding twice leaves only the
            // second payload's records.
            datas = new List<expedition_list>();
            for (int index = 0; index < num; index++)
            {
                expedition_list item = new expedition_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)datas.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                expedition_list item = datas[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
