/*
 * The recharge rank: the player's rank and the reward rows.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries the player's recharge rank and the recharge reward rows. The rank is a single unsigned
/// field placed before the 16-bit row count, then each recharge_rank_list entry decodes itself from
/// the same reader in turn, and toBinary writes the same sequence.
/// </summary>
public class pt_recharge_rank_info_d40a : Pt
{
    public uint rank;
    public List<recharge_rank_list> recharge_rank_list = new List<recharge_rank_list>();

    public pt_recharge_rank_info_d40a()
    {
        Id = 54282;
    }

    public override Pt createNew()
    {
        return new pt_recharge_rank_info_d40a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        rank = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Rebuilt on each decode so old rows don't carry over; rank 3 with one row reads as 3,
            // 1, then that row's fields.
            recharge_rank_list = new List<recharge_rank_list>();
            for (int index = 0; index < num; index++)
            {
                recharge_rank_list item = new recharge_rank_list();
                item.fromBinary(reader);
                recharge_rank_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(rank);
        {
            ushort num = (ushort)recharge_rank_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                recharge_rank_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
