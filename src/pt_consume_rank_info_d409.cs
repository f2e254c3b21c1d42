/*
 * The consume rank: the player's rank and the reward rows.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Reads and writes the player's rank, then a count-prefixed list of consume_rank_list rows. Each
/// row serializes itself through the same reader or writer, so the bytes form one unbroken stream.
/// </summary>
public class pt_consume_rank_info_d409 : Pt
{
    public uint rank;
    public List<consume_rank_list> consume_rank_list = new List<consume_rank_list>();

    public pt_consume_rank_info_d409()
    {
        Id = 54281;
    }

    public override Pt createNew()
    {
        return new pt_consume_rank_info_d409();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        rank = reader.Read_uint();
        {
            // The ushort count comes first; a count of 0 leaves an empty list and nothing more is
            // read.
            ushort num = reader.Read_ushort();
            consume_rank_list = new List<consume_rank_list>();
            for (int index = 0; index < num; index++)
            {
                consume_rank_list item = new consume_rank_list();
                item.fromBinary(reader);
                consume_rank_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(rank);
        {
            // The count is cast to ushort, so the list must hold no more than 65535 rows for the
            // prefix to match the rows written.
            ushort num = (ushort)consume_rank_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                consume_rank_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
