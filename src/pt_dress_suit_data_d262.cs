/*
 * Serializes the dress_suit_list of id_list entries for one message as a ushort count followed by
 * each entry's own encoding.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_dress_suit_data_d262 : Pt
{
    public List<id_list> dress_suit_list = new List<id_list>();

    public pt_dress_suit_data_d262()
    {
        Id = 53858;
    }

    public override Pt createNew()
    {
        return new pt_dress_suit_data_d262();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            dress_suit_list = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                dress_suit_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The cast keeps only the low 16 bits and the loop runs to the cast value, so a list
            // of 65537 entries would send a count of 1 and only its first entry.
            ushort num = (ushort)dress_suit_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                id_list item = dress_suit_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
