/*
 * Handles the entourage_star_rewards_list of one message: fromBinary fills it from a ushort count
 * and that many records, and toBinary emits the same count and records in list order.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_star_rewards_d16a : Pt
{
    public List<entourage_star_rewards> entourage_star_rewards_list = new List<entourage_star_rewards>();

    public pt_entourage_star_rewards_d16a()
    {
        Id = 53610;
    }

    public override Pt createNew()
    {
        return new pt_entourage_star_rewards_d16a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // Nothing but this count says how many records follow, so it must match what the
            // sender wrote.
            ushort num = reader.Read_ushort();
            entourage_star_rewards_list = new List<entourage_star_rewards>();
            for (int index = 0; index < num; index++)
            {
                entourage_star_rewards item = new entourage_star_rewards();
                item.fromBinary(reader);
                entourage_star_rewards_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Entries are written in list order, which is the order a receiver's fromBinary
            // rebuilds them in.
            ushort num = (ushort)entourage_star_rewards_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                entourage_star_rewards item = entourage_star_rewards_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
