/*
 * Each battlefield's entries used today and whether it is open.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds one entry per battlefield, sent as a ushort count followed by the entries, each reading or
/// writing its own fields through the shared reader or writer.
/// </summary>
public class pt_battle_times_d2b3 : Pt
{
    public List<battle_times> battles = new List<battle_times>();

    public pt_battle_times_d2b3()
    {
        Id = 53939;
    }

    public override Pt createNew()
    {
        return new pt_battle_times_d2b3();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Each decode replaces the list, so a battlefield missing from the message is not
            // kept.
            battles = new List<battle_times>();
            for (int index = 0; index < num; index++)
            {
                battle_times item = new battle_times();
                item.fromBinary(reader);
                battles.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Count is cast to ushort before the loop, so the count and the items written stay in
            // step.
            ushort num = (ushort)battles.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                battles[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
