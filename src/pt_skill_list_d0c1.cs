/*
 * The main player's skills that changed (all of them on entering): level, rune in use and the runes
 * owned.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Changed skills as a ushort count followed by each skill's bytes in list order.
/// </summary>
public class pt_skill_list_d0c1 : Pt
{
    public List<skill_info_list> skill_list = new List<skill_info_list>();

    public pt_skill_list_d0c1()
    {
        // 53441 is hexadecimal D0C1, the class name's suffix.
        Id = 53441;
    }

    public override Pt createNew()
    {
        return new pt_skill_list_d0c1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced rather than merged, so this object holds only the skills this
            // message carried.
            skill_list = new List<skill_info_list>();
            for (int index = 0; index < num; index++)
            {
                skill_info_list item = new skill_info_list();
                item.fromBinary(reader);
                skill_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Four skills give a count of 4, then four entries.
            ushort num = (ushort)skill_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                skill_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
