/*
 * The buffs the main player has now (the whole list, sent when it changes).
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_update_buff_b110 : Pt
{
    public List<buff_list> buff_list = new List<buff_list>();

    public pt_update_buff_b110()
    {
        // Id is 0xB110, the class name suffix.
        Id = 45328;
    }

    public override Pt createNew()
    {
        return new pt_update_buff_b110();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The list is rebuilt from scratch on each decode, so an empty count leaves no buffs
            // from an earlier message on this instance.
            ushort num = reader.Read_ushort();
            buff_list = new List<buff_list>();
            for (int index = 0; index < num; index++)
            {
                buff_list item = new buff_list();
                item.fromBinary(reader);
                buff_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Only the low 16 bits of Count are sent, and the loop follows them, so the prefix
            // always matches the entries written.
            ushort num = (ushort)buff_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                buff_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
