/*
 * The main player's opened skill inscriptions with their levels.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with a counted list of inscription_list entries, using the same count-then-entries
/// layout in both directions.
/// </summary>
public class pt_inscription_info_d187 : Pt
{
    public List<inscription_list> inscription_list = new List<inscription_list>();

    public pt_inscription_info_d187()
    {
        // 53639 is 0xD187, the class name's suffix.
        Id = 53639;
    }

    public override Pt createNew()
    {
        return new pt_inscription_info_d187();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The previous list is replaced, and each entry pulls its fields from the shared
            // reader in sequence.
            inscription_list = new List<inscription_list>();
            for (int index = 0; index < num; index++)
            {
                inscription_list item = new inscription_list();
                item.fromBinary(reader);
                inscription_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The count is cast to ushort and the loop runs to that value, so the header and the
            // entries written agree.
            ushort num = (ushort)inscription_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                inscription_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
