/*
 * One open-server rank (OpenServiceType): the claim state, the player's rank and the top rows.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// sort and prize_stat (uint) and rank (int) lead, then a ushort count and that many
/// open_svr_rank_list rows. Each row decodes itself from the shared reader directly after the
/// count.
/// </summary>
public class pt_open_svr_five_day_data_d24a : Pt
{
    public uint sort;
    public uint prize_stat;
    /// <summary>
    /// rank is read with Read_int and written with write_int, so unlike sort and prize_stat it can
    /// carry a negative value.
    /// </summary>
    public int rank;
    public List<open_svr_rank_list> datas = new List<open_svr_rank_list>();

    public pt_open_svr_five_day_data_d24a()
    {
        // 53834 is 0xD24A.
        Id = 53834;
    }

    public override Pt createNew()
    {
        return new pt_open_svr_five_day_data_d24a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        sort = reader.Read_uint();
        prize_stat = reader.Read_uint();
        rank = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            // Rows replace any earlier list. A count of 0 gives no rows.
            datas = new List<open_svr_rank_list>();
            for (int index = 0; index < num; index++)
            {
                open_svr_rank_list item = new open_svr_rank_list();
                item.fromBinary(reader);
                datas.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        writer.write_int(prize_stat);
        writer.write_int(rank);
        {
            // More than 65535 rows do not fit the ushort count.
            ushort num = (ushort)datas.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                datas[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
