/*
 * The mount skins the player owns.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// A single list of owned skins: a ushort count and then each skin's bytes.
/// </summary>
public class pt_ret_skin_list_e113 : Pt
{
    public List<skin_list> skins = new List<skin_list>();

    public pt_ret_skin_list_e113()
    {
        // 57619 is hexadecimal E113, the class name's suffix.
        Id = 57619;
    }

    public override Pt createNew()
    {
        return new pt_ret_skin_list_e113();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list is made each time, so decoding twice into one object does not double
            // the skins.
            skins = new List<skin_list>();
            for (int index = 0; index < num; index++)
            {
                skin_list item = new skin_list();
                item.fromBinary(reader);
                skins.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The cast fits lists of up to 65535 skins into the count prefix.
            ushort num = (ushort)skins.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                skins[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
