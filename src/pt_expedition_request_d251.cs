/*
 * Carries an expedition request: an int action followed by a ushort-counted list of
 * exped_entourage_list entries, decoded and encoded in that order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_expedition_request_d251 : Pt
{
    public int action = 0;
    public List<exped_entourage_list> datas = new List<exped_entourage_list>();

    public pt_expedition_request_d251()
    {
        Id = 53841;
    }

    public override Pt createNew()
    {
        return new pt_expedition_request_d251();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // action is read before the list count, so both methods must keep the int ahead of the
        // list.
        action = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            datas = new List<exped_entourage_list>();
            for (int index = 0; index < num; index++)
            {
                exped_entourage_list item = new exped_entourage_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(action);
        {
            // Entries are written in list order; an empty list still writes a count of 0 so the
            // receiver knows no entries follow.
            ushort num = (ushort)datas.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                exped_entourage_list item = datas[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
