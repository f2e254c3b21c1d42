/*
 * The items of an opened treasure chest.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_treasure_rewards_d405 : Pt
{
    public List<treasure_rewards_info> treasure_rewards_info = new List<treasure_rewards_info>();

    public pt_treasure_rewards_d405()
    {
        // Id is 0xD405, the class name suffix.
        Id = 54277;
    }

    public override Pt createNew()
    {
        return new pt_treasure_rewards_d405();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // The whole body is a 16-bit count followed by that many treasure_rewards_info
            // entries, each decoded in turn from the same reader.
            ushort num = reader.Read_ushort();
            // A new list is made on each call, so nothing from a previous decode survives.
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
        {
            // The loop runs to the cast count, not to Count, so the prefix and the entries stay in
            // step even when a list over 65,535 wraps.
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
