/*
 * The main player's rank skills with their levels, and the one in use.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// cur_skill comes first, then a ushort count and that many military_skill_info entries. The
/// entries are decoded from the same reader, so they follow the count directly.
/// </summary>
public class pt_military_skill_list_d0c3 : Pt
{
    /// <summary>
    /// This value is read before the list and is not checked against skill_list.
    /// </summary>
    public uint cur_skill;
    public List<military_skill_info> skill_list = new List<military_skill_info>();

    public pt_military_skill_list_d0c3()
    {
        // 53443 is 0xD0C3.
        Id = 53443;
    }

    public override Pt createNew()
    {
        return new pt_military_skill_list_d0c3();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        cur_skill = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // This replaces any previous list. A count of 0 leaves it empty.
            skill_list = new List<military_skill_info>();
            for (int index = 0; index < num; index++)
            {
                military_skill_info item = new military_skill_info();
                item.fromBinary(reader);
                skill_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(cur_skill);
        {
            // Entries beyond 65535 do not fit the ushort count. Only num entries are written.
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
