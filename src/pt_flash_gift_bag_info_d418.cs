/*
 * The limited-time gift bags.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries only a count-prefixed list of flash_gift_bag_list records, each read or written by the
/// record itself against the shared reader or writer.
/// </summary>
public class pt_flash_gift_bag_info_d418 : Pt
{
    public List<flash_gift_bag_list> flash_gift_bag_list = new List<flash_gift_bag_list>();

    public pt_flash_gift_bag_info_d418()
    {
        Id = 54296;
    }

    public override Pt createNew()
    {
        return new pt_flash_gift_bag_info_d418();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Rebuilt on every decode, so no earlier bag survives; a count of 0 leaves it empty.
            flash_gift_bag_list = new List<flash_gift_bag_list>();
            for (int index = 0; index < num; index++)
            {
                flash_gift_bag_list item = new flash_gift_bag_list();
                item.fromBinary(reader);
                flash_gift_bag_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Cast to ushort, so up to 65535 bags fit the prefix.
            ushort num = (ushort)flash_gift_bag_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                flash_gift_bag_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
