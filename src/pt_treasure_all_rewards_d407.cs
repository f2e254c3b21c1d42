/*
 * The treasure chest preview: the item that opens it and what it may give.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_treasure_all_rewards_d407 : Pt
{
    public uint out_of_item_type;
    public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

    public pt_treasure_all_rewards_d407()
    {
        // Id is 0xD407, the class name suffix; pt_treasure_rewards_d405 uses the same entry type
        // without the leading number.
        Id = 54279;
    }

    public override Pt createNew()
    {
        return new pt_treasure_all_rewards_d407();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // out_of_item_type comes before the 16-bit entry count, and toBinary writes it first too.
        out_of_item_type = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is rebuilt on every call, so a count of 0 clears entries from an earlier
            // decode.
            treasure_rewards_info = new List<treasure_rewards_info>();
            for (int index = 0; index < num; index++)
            {
                treasure_rewards_info item = new treasure_rewards_info();
                item.fromBinary(reader);
                treasure_rewards_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(out_of_item_type);
        {
            // Cast to 16 bits: 65,536 entries would send a count of 0 and write no entry, because
            // the loop uses the cast value.
            ushort num = (ushort)treasure_rewards_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                treasure_rewards_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
