/*
 * The player's history: who added them as a friend, killed them or praised them, and when.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message holding a counted list of history_info_list entries. The field shares its type's name,
/// and each entry reads and writes its own fields.
/// </summary>
public class pt_history_list_d293 : Pt
{
    public List<history_info_list> history_info_list = new List<history_info_list>();

    public pt_history_list_d293()
    {
        // 53907 is 0xD293, as in the class name.
        Id = 53907;
    }

    public override Pt createNew()
    {
        return new pt_history_list_d293();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list is made each time; with a count of 2, the list ends with exactly two
            // entries.
            history_info_list = new List<history_info_list>();
            for (int index = 0; index < num; index++)
            {
                history_info_list item = new history_info_list();
                item.fromBinary(reader);
                history_info_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count goes first, then the entries in list order.
            ushort num = (ushort)history_info_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                history_info_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
