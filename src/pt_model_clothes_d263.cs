/*
 * The player's outfits that changed: each outfit's state and level.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is a ushort count and that many item_model_clothes entries. The field shares its type's
/// name, and each entry reads or writes its own bytes through this packet's reader or writer.
/// </summary>
public class pt_model_clothes_d263 : Pt
{
    public List<item_model_clothes> item_model_clothes = new List<item_model_clothes>();

    public pt_model_clothes_d263()
    {
        // 53859 is 0xD263.
        Id = 53859;
    }

    public override Pt createNew()
    {
        return new pt_model_clothes_d263();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A new list per decode means earlier entries are discarded. A count of 0 keeps it
            // empty.
            item_model_clothes = new List<item_model_clothes>();
            for (int index = 0; index < num; index++)
            {
                item_model_clothes item = new item_model_clothes();
                item.fromBinary(reader);
                item_model_clothes.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The ushort cast limits the written count to 65535 entries.
            ushort num = (ushort)item_model_clothes.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                item_model_clothes[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
