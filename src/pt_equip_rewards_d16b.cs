/*
 * Carries the equip_rewards_list records of one message, read from and written to bytes as a
 * ushort count followed by each record's own encoding.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_equip_rewards_d16b : Pt
{
    /// <summary>
    /// Where a type is expected this name means the record class; in expressions it means this list
    /// field.
    /// </summary>
    public List<equip_rewards_list> equip_rewards_list = new List<equip_rewards_list>();

    public pt_equip_rewards_d16b()
    {
        Id = 53611;
    }

    public override Pt createNew()
    {
        return new pt_equip_rewards_d16b();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            equip_rewards_list = new List<equip_rewards_list>();
            for (int index = 0; index < num; index++)
            {
                equip_rewards_list item = new equip_rewards_list();
                // Each record continues from where the previous one stopped in the shared reader.
                item.fromBinary(reader);
                equip_rewards_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)equip_rewards_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                equip_rewards_list item = equip_rewards_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
