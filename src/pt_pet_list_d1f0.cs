/*
 * The player's pets (answer to asking the pet list, summoning or recalling).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is a ushort count and that many pet_list entries, each decoded by the entry from the
/// shared reader. The field has the same name as its type.
/// </summary>
public class pt_pet_list_d1f0 : Pt
{
    public List<pet_list> pet_list = new List<pet_list>();

    public pt_pet_list_d1f0()
    {
        // 53744 is 0xD1F0.
        Id = 53744;
    }

    public override Pt createNew()
    {
        return new pt_pet_list_d1f0();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list per decode means entries from an older message do not remain. A count
            // of 0 leaves it empty.
            pet_list = new List<pet_list>();
            for (int index = 0; index < num; index++)
            {
                pet_list item = new pet_list();
                item.fromBinary(reader);
                pet_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // At most 65535 pets fit the ushort count.
            ushort num = (ushort)pet_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                pet_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
