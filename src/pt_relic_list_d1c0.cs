/*
 * The player's relics and the one whose skill is active (0 for none).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries the player's relics and the id of the relic whose skill is active. act_id comes first,
/// then a 16-bit count and that many relic_info entries, each decoding its own fields from the
/// shared reader. toBinary writes the same sequence.
/// </summary>
public class pt_relic_list_d1c0 : Pt
{
    public uint act_id;
    public List<relic_info> relic_list = new List<relic_info>();

    public pt_relic_list_d1c0()
    {
        Id = 53696;
    }

    public override Pt createNew()
    {
        return new pt_relic_list_d1c0();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        act_id = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // A new list is made on each decode; with act_id 0 and no relics, the body is just 0
            // and a count of 0.
            relic_list = new List<relic_info>();
            for (int index = 0; index < num; index++)
            {
                relic_info item = new relic_info();
                item.fromBinary(reader);
                relic_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(act_id);
        {
            ushort num = (ushort)relic_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                relic_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
