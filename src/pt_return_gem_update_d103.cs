/*
 * The player's gems that changed: each gem's id, level and experience.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Changed gems as a ushort count followed by each gem's bytes in list order.
/// </summary>
public class pt_return_gem_update_d103 : Pt
{
    public List<gem_list> gem_list = new List<gem_list>();

    public pt_return_gem_update_d103()
    {
        // 53507 is hexadecimal D103, the class name's suffix.
        Id = 53507;
    }

    public override Pt createNew()
    {
        return new pt_return_gem_update_d103();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Here gem_list is the field, while after new it names the entry type. The list is
            // replaced on each decode, so earlier gems are dropped.
            gem_list = new List<gem_list>();
            for (int index = 0; index < num; index++)
            {
                gem_list item = new gem_list();
                item.fromBinary(reader);
                gem_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Five changed gems give a count of 5, then five entries.
            ushort num = (ushort)gem_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                gem_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
